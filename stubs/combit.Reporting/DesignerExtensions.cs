// Stand-in for combit List & Label's designer functions (combit.Reporting.DesignerExtensions).
using System;

namespace combit.Reporting.DesignerExtensions
{
    public class DesignerFunctionParameter
    {
        public DesignerFunctionParameter(string description) { Description = description; }

        public string Description { get; }
        public LlParamType Type { get; set; }
    }

    public class EvaluateFunctionEventArgs : EventArgs
    {
        public object Parameter1 { get; set; }
        public object Parameter2 { get; set; }
        public object Parameter3 { get; set; }
        public object Parameter4 { get; set; }
        public object ResultValue { get; set; }
    }

    public delegate void EvaluateFunctionHandler(object sender, EvaluateFunctionEventArgs e);

    public class DesignerFunction
    {
        public string FunctionName { get; set; }
        public string Description { get; set; }
        public string GroupName { get; set; }
        public int MinimalParameters { get; set; }
        public int MaximumParameters { get; set; }
        public LlParamType ResultType { get; set; }
        public DesignerFunctionParameter Parameter1 { get; set; }
        public DesignerFunctionParameter Parameter2 { get; set; }
        public DesignerFunctionParameter Parameter3 { get; set; }
        public DesignerFunctionParameter Parameter4 { get; set; }
        public event EvaluateFunctionHandler EvaluateFunction;

        /// <summary>What the report does when a layout formula calls the function.</summary>
        public object Evaluate(params object[] parameters)
        {
            // Arguments past the fourth are dropped, missing ones arrive as null, and
            // MinimalParameters and MaximumParameters go unchecked. List & Label refuses formulas
            // with too few or too many.
            EvaluateFunctionEventArgs e = new EvaluateFunctionEventArgs
            {
                Parameter1 = parameters.Length > 0 ? parameters[0] : null,
                Parameter2 = parameters.Length > 1 ? parameters[1] : null,
                Parameter3 = parameters.Length > 2 ? parameters[2] : null,
                Parameter4 = parameters.Length > 3 ? parameters[3] : null,
            };
            EvaluateFunction?.Invoke(this, e);
            return e.ResultValue;
        }
    }
}
