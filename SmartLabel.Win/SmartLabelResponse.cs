namespace SmartLabelWin
{
    /// <summary>
    /// The result of an export: Code 0 on success, Message holds the output path or Base64 (or the error).
    /// </summary>
    public class SmartLabelResponse
    {
        public int Code { get; set; }
        /// <summary>
        /// Starts empty rather than null when nothing sets it.
        /// </summary>
        public string Message { get; set; } = string.Empty;
    }
}
