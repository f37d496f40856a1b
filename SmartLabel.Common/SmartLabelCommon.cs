/*
 * Wraps one ListLabel instance and configures it for printing from JSON. AddDataSource attaches a
 * JSON data provider and an auto-define handler, and AddFunctionsToLL registers designer functions
 * described in JSON. Functions of type sql are evaluated by Dbexecute_EvaluateFunction, which runs
 * the first argument as a single SELECT against ConnectionString, binds the other arguments as @1
 * to @3 and returns the scalar result as text. ReplicateLabels reshapes input JSON into an object
 * whose label property is an array, matching the label data member that AddDataSource selects for
 * label layouts. ConnectionString and SqlFunctionEnabled are read when a function is evaluated,
 * not when it is registered.
 */
using combit.Reporting;
using combit.Reporting.DataProviders;
using combit.Reporting.DesignerExtensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;

namespace SmartLabelCommon
{
    public class SmartLabelCommon
    {
        public const string SqlFunctionNotSupported = "#SQL Function not supported#";
        public string ConnectionString { get; set; } = string.Empty;
        public bool SqlFunctionEnabled { get; set; } = true;
        /// <summary>
        /// The single ListLabel instance that every method here configures; designer functions
        /// added to it accumulate across calls.
        /// </summary>
        public ListLabel _listLabel = new ListLabel();
        public string Jiasdijasndksa => "REPLACE_WITH_KEY";


        /// <summary>
        /// Builds a string-returning designer function that needs at least one argument and accepts
        /// as many as the list holds. Only the first four list entries become parameters, and an
        /// entry whose name is empty is skipped. For example, three named entries give Parameter1
        /// to Parameter3 and MaximumParameters 3. A null list or a null parameter name throws.
        /// </summary>
        public void AddFunctions(string functionName, string functionType, string description, string groupName, List<global::SmartLabelCommon.Models.FunctionModel> parameters)
        {
            DesignerFunction functionDefinition = new DesignerFunction();
            functionDefinition.FunctionName = functionName;
            functionDefinition.Description = description;
            functionDefinition.GroupName = groupName;

            functionDefinition.MinimalParameters = 1;
            functionDefinition.MaximumParameters = parameters.Count();

            if (parameters.Count >= 1 && !string.IsNullOrEmpty(parameters[0].Parameter.ToString()))
            {
                functionDefinition.Parameter1 = new DesignerFunctionParameter(parameters[0].Parameter.ToString())
                {
                    Type = parameters[0].ParameType
                };
            }
            if (parameters.Count >= 2 && !string.IsNullOrEmpty(parameters[1].Parameter.ToString()))
            {
                functionDefinition.Parameter2 = new DesignerFunctionParameter(parameters[1].Parameter.ToString())
                {
                    Type = parameters[1].ParameType
                };
            }

            if (parameters.Count >= 3 && !string.IsNullOrEmpty(parameters[2].Parameter.ToString()))
            {
                functionDefinition.Parameter3 = new DesignerFunctionParameter(parameters[2].Parameter.ToString())
                {
                    Type = parameters[2].ParameType
                };
            }

            if (parameters.Count >= 4 && !string.IsNullOrEmpty(parameters[3].Parameter.ToString()))
            {
                functionDefinition.Parameter4 = new DesignerFunctionParameter(parameters[3].Parameter.ToString())
                {
                    Type = parameters[3].ParameType
                };
            }

            functionDefinition.ResultType = LlParamType.String;

            AddFunctionType(ref functionDefinition, functionType);


            _listLabel.DesignerFunctions.Add(functionDefinition);
        }

        /// <summary>
        /// Attaches the SQL evaluator only when functionType equals sql in any case, so other types
        /// get no evaluation handler. A null functionType throws.
        /// </summary>
        public void AddFunctionType(ref DesignerFunction designerFunction, string functionType)
        {


            if (functionType.ToLower() == "sql")
            {
                designerFunction.EvaluateFunction += new EvaluateFunctionHandler(Dbexecute_EvaluateFunction);

            }

        }


        /// <summary>
        /// Suppresses ListLabel's own definition of each element and registers the element here
        /// instead. In list projects, names starting with Table. become variables and all other
        /// names become fields. In every other project type, every element becomes a variable. For
        /// example, in a list Table.Name is a variable and Qty is a field.
        /// </summary>
        public void LL_AutoDefineField(object sender, AutoDefineElementEventArgs e)
        {
            e.Suppress = true;
            if (_listLabel.AutoProjectType == LlProject.List)
            {

                if (e.Name.StartsWith("Table."))
                {
                    _listLabel.Variables.Add(e.Name, e.Value);
                }
                if (!e.Name.StartsWith("Table."))
                {
                    _listLabel.Fields.Add(e.Name, e.Value);
                }
            }
            else
            {
                _listLabel.Variables.Add(e.Name, e.Value);
            }
        }

        public void SetTypeToWork()
        {
            switch (_listLabel.AutoProjectType)
            {
                case LlProject.Label:
                    break;
                case LlProject.List:
                    break;
                case LlProject.Card:
                    break;
            }
        }

        /// <summary>
        /// Null or empty JSON returns early and leaves the current data source unchanged. Label
        /// layouts, and any type other than card or list, read from the label member. Card and list
        /// layouts set no data member here.
        /// </summary>
        public void AddDataSource(string json, LlProject layoutType = LlProject.Label)
        {
            if (string.IsNullOrEmpty(json))
                return;


            _listLabel.AutoMasterMode = LlAutoMasterMode.AsFields;

            switch (layoutType)
            {
                case LlProject.Label:
                    _listLabel.DataSource = new JsonDataProvider(json);
                    _listLabel.DataMember = "label";
                    break;
                case LlProject.Card:
                case LlProject.List:
                    _listLabel.DataSource = new JsonDataProvider(json);
                    break;
                default:
                    _listLabel.DataSource = new JsonDataProvider(json);
                    _listLabel.DataMember = "label";
                    break;
            }

            // Registered after the data source is set, so automatic definition of that source's
            // elements goes through LL_AutoDefineField.
            _listLabel.AutoDefineField += new AutoDefineElementHandler(LL_AutoDefineField);
        }

        /// <summary>
        /// Expects a JSON array of FunctionList objects and registers each entry in order. An empty
        /// string or an empty array registers nothing, while the JSON literal null makes the Count
        /// check throw ArgumentNullException.
        /// </summary>
        public void AddFunctionsToLL(string jsonProperties)
        {
            if (string.IsNullOrEmpty(jsonProperties))
                return;

            var functionsProperties = JsonConvert.DeserializeObject<List<global::SmartLabelCommon.Models.FunctionList>>(jsonProperties);

            if (functionsProperties.Count() == 0)
                return;

            foreach (var item in functionsProperties)
            {
                AddFunctions(item.FunctionName, item.FunctionType, item.Description, item.GroupName, item.Functions);
            }

        }

        /// <summary>
        /// Always returns an object with a label array. A JSON array input is copied in as the
        /// label value, and an object that already has a label array is returned as it is. Any
        /// other object becomes the single element of a new label array, so {"a":1} becomes
        /// {"label":[{"a":1}]}. Input that is neither an array nor an object throws from
        /// JObject.Parse.
        /// </summary>
        public string ReplicateLabels(string jsonString)
        {
            try
            {
                // Tenta analisar como um array JSON
                JArray jsonArray = new JArray(JArray.Parse(jsonString));
                return new JObject(new JProperty("label", jsonArray)).ToString();
            }
            catch (JsonReaderException)
            {
                // Se falhar, tenta analisar como um objeto JSON
                JObject inputObject = JObject.Parse(jsonString);

                if (inputObject.ContainsKey("label") && inputObject["label"] is JArray)
                    return inputObject.ToString();

                JArray newArray = new JArray(inputObject);
                var newJson = new JObject(new JProperty("label", newArray));

                return newJson.ToString();
            }
        }

        private static string EscapeSqlValue(object value)
        {
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Evaluates sql-type designer functions. When SqlFunctionEnabled is off, it returns the
        /// SqlFunctionNotSupported marker, and a null first argument leaves the result null. Query
        /// text that does not start with SELECT, or that contains a semicolon, is rejected with an
        /// error string before any connection is opened.
        /// </summary>
        private void Dbexecute_EvaluateFunction(object sender, EvaluateFunctionEventArgs e)
        {
            e.ResultValue = null;

            if (!SqlFunctionEnabled)
            {
                e.ResultValue = SqlFunctionNotSupported;
                return;
            }

            if (e.Parameter1 == null)
                return;

            var query = e.Parameter1.ToString();

            if (!query.Trim().StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase))
            {
                e.ResultValue = "#ERROR - Query must start with SELECT #";
                return;
            }
            // The check covers the whole text, so a semicolon inside a string literal is rejected
            // too.
            if (query.Contains(';'))
            {
                e.ResultValue = "#ERROR - Multiple queries not allowed #";
                return;
            }

            // os valores entram como parâmetros @1..@3; um modelo que os põe entre aspas ('@1') recebe o próprio parâmetro
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Each placeholder is bound only when its argument is present, so a query that names
            // @2 but is called without a third argument fails when it runs and yields #ERROR IN
            // QUERY#.
            if (e.Parameter2 != null)
            {
                query = query.Replace("'@1'", "@1");
                parameters.Add(new SqlParameter("@1", e.Parameter2));
            }

            if (e.Parameter3 != null)
            {
                query = query.Replace("'@2'", "@2");
                parameters.Add(new SqlParameter("@2", e.Parameter3));
            }

            if (e.Parameter4 != null)
            {
                query = query.Replace("'@3'", "@3");
                parameters.Add(new SqlParameter("@3", e.Parameter4));
            }

            object result = null;

            // Any failure opening the connection or running the query, including an empty
            // ConnectionString, is reported as the same error text.
            try
            {
                using (var connection = new SqlConnection(ConnectionString))
                {
                    connection.Open();
                    var command = connection.CreateCommand();
                    command.CommandText = query;
                    command.Parameters.AddRange(parameters.ToArray());
                    result = command.ExecuteScalar();
                    connection.Close();
                }
            }
            catch (Exception)
            {
                e.ResultValue = "#ERROR IN QUERY#";
                return;
            }


            // ExecuteScalar returns null when there are no rows, so an empty result and an SQL
            // NULL both become an empty string.
            if (result is DBNull || result == null)
            {
                e.ResultValue = "";
                return;
            }

            if (result is DateTime)
            {
                e.ResultValue = ((DateTime)result).ToString("dd-MM-yyyy HH:mm", System.Globalization.CultureInfo.CurrentCulture);
                return;
            }

            // Any other type, such as a number, uses its own ToString, so decimal separators
            // follow the current culture.
            e.ResultValue = result.ToString();
        }

    }
}
