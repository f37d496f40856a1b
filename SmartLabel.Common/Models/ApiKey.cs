/*
 * Record for one API key: its owner, the key string and when it was created.
 */
using System;

namespace SmartLabelWeb.Models
{
	public sealed class ApiKey
    {
        public string Owner { get; set; } = string.Empty;

        public string Key { get; set; } = string.Empty;

        public DateTime Created { get; set; }
	}
}
