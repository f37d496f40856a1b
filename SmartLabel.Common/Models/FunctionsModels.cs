/*
 * These classes are the shape of the JSON entries that define custom designer functions, each with
 * a name, type, description, group and a list of named, typed parameters.
 */
using combit.Reporting;

using System.Collections.Generic;

namespace SmartLabelCommon.Models
{
    public class FunctionList
    {
        public string FunctionName { get; set; }
        /// <summary>
        /// When a function is registered, only the value sql, in any case, attaches the query
        /// evaluator.
        /// </summary>
        public string FunctionType { get; set; } = "SQL";
        public string Description { get; set; }
        public string GroupName { get; set; }
        public List<FunctionModel> Functions { get; set; }
    }

    public class FunctionModel
    {
        public string Parameter { get; set; }
        public LlParamType ParameType { get; set; }
    }
}
