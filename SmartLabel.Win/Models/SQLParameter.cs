/*
 * Carries one named, typed SQL parameter for SQLServerFileRepository.RunSqlCommand.
 */
namespace SmartLabel.Win.Models
{    public class SQLParameter
    {
        public string Key { get; set; }        
        public object Value { get; set; }        
        public System.Data.SqlDbType DbType { get; set; }
    }
}
