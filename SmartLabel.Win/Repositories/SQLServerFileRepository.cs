/*
 * Stores repository items as rows of the UX_SD_RepoItems table in SQL Server, one row per ItemID
 * with descriptor, type, timestamp, optional file bytes, project ID and a JSON text. Every query
 * goes through RunSqlCommand, which opens the single shared connection, binds a SQLParameter list
 * and returns a reader. Each public method reads what it needs, closes the reader and then calls
 * CloseSqlConnection, so calls must run one at a time in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using combit.Reporting.Repository;
using SmartLabel.Win.Models;
using SmartLabelWin;

namespace SmartLabel.Win.Repositories
{
    public class SQLServerFileRepository : IRepository
    {
        /// <summary>
        /// One connection serves every call; it is opened for each query and closed again by
        /// CloseSqlConnection.
        /// </summary>
        private readonly SqlConnection cnn;
        /// <summary>
        /// Holds the command of the latest RunSqlCommand call so CloseSqlConnection can dispose it;
        /// each new query replaces it.
        /// </summary>
        private SqlCommand? sqlcommand;
        /// <summary>
        /// Creates the table only when it is missing; the ProjectID foreign key needs
        /// UX_SD_Projects to exist already, or the CREATE fails.
        /// </summary>
        private const string _createTable = "IF (NOT EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'UX_SD_RepoItems')) BEGIN CREATE TABLE UX_SD_RepoItems ( ItemID VARCHAR(200) NOT NULL PRIMARY KEY, Type VARCHAR(200), Descriptor VARCHAR(MAX), TimestampUTC BIGINT, FileContent VARBINARY(MAX), ProjectID INTEGER REFERENCES UX_SD_Projects(ID), JsonToSave VARCHAR(MAX)); END";
        private const string _containsItemByID = "SELECT COUNT(*) FROM UX_SD_RepoItems WHERE ItemID = @ItemID";
        private const string _deleteItem = "DELETE FROM UX_SD_RepoItems WHERE ItemID = @ItemID";
        /// <summary>
        /// Columns come back as 0 ItemID, 1 Type, 2 Descriptor, 3 TimestampUTC, 4 content length;
        /// GetAllItems relies on these positions.
        /// </summary>
        private const string _getAllItems = "SELECT ItemID, Type, Descriptor, TimestampUTC, LEN(FileContent) FROM UX_SD_RepoItems";
        private const string _loadItem = "SELECT FileContent FROM UX_SD_RepoItems WHERE ItemID = @ItemID";
        private const string _setItemMetadata = "UPDATE UX_SD_RepoItems SET Descriptor = @Descriptor, JsonToSave = @JsonToSave WHERE ItemID = @ItemID";
        /// <summary>
        /// The SetMetadataOnly statements leave FileContent out, so an update keeps the stored
        /// bytes and an insert leaves them NULL.
        /// </summary>
        private const string _updateSetMetadataOnly = "UPDATE UX_SD_RepoItems SET Descriptor = @Descriptor, TimestampUTC = @LastModificationUTC, JsonToSave = @JsonToSave WHERE ItemID = @ItemID";
        private const string _updateWithoutMetadataOnly = "UPDATE UX_SD_RepoItems SET Descriptor = @Descriptor, TimestampUTC = @LastModificationUTC, FileContent = @FileContent, JsonToSave = @JsonToSave WHERE ItemID = @ItemID";
        private const string _insertSetMetadataOnly = "INSERT INTO UX_SD_RepoItems (ItemID,  Type,  Descriptor,  TimestampUTC, ProjectID, JsonToSave) VALUES (@ItemID, @Type, @Descriptor, @LastModificationUTC, @ProjectID, @JsonToSave)";
        private const string _insertWithoutMetadataOnly = "INSERT INTO UX_SD_RepoItems (ItemID,  Type,  Descriptor,  TimestampUTC,  FileContent, ProjectID, JsonToSave) VALUES  (@ItemID, @Type, @Descriptor, @LastModificationUTC, @FileContent, @ProjectID, @JsonToSave)";

        public SQLServerFileRepository(string connectionString)
        {
            cnn = new SqlConnection(connectionString);
            try
            {
                // Opening and closing once makes a bad connection string or unreachable server
                // fail here, before any query runs.
                cnn.Open();
                cnn.Close();
                CreateTables();
            }
            catch (Exception exception)
            {
                // The message box is optional but the exception is always rethrown, so no instance
                // exists after a failed check.
                if (Program.ShowMessageBoxes)
                {
                    MessageBox.Show("Can not open connection ! " + exception.Message);
                }
                throw;
            }

        }

        /// <summary>
        /// Returns an open reader on the shared connection; the caller must close it and then call
        /// CloseSqlConnection. Any failure, not only opening, is rethrown after the optional
        /// message box.
        /// </summary>
        public SqlDataReader? RunSqlCommand(string query, List<SQLParameter> parameters)
        {
            SqlDataReader? dataReader = null;
            try
            {
                // A connection left open by an earlier caller is closed first, since opening an
                // already open SqlConnection throws.
                if (cnn != null && cnn.State == System.Data.ConnectionState.Open)
                {
                    CloseSqlConnection();
                }
                cnn.Open();
                sqlcommand = new SqlCommand(query, cnn);

                foreach (SQLParameter parameter in parameters)
                    sqlcommand.Parameters.Add(parameter.Key, parameter.DbType).Value = parameter.Value;

                dataReader = sqlcommand.ExecuteReader();
            }
            catch (Exception exception)
            {
                if (Program.ShowMessageBoxes)
                {
                    MessageBox.Show("Can not open connection ! " + exception.Message);
                    throw;
                }
                else
                {
                    throw;
                }
            }

            return dataReader;
        }

        /// <summary>
        /// Must follow at least one RunSqlCommand call, because it disposes the command that call
        /// stored.
        /// </summary>
        private void CloseSqlConnection()
        {
            sqlcommand.Dispose();
            cnn.Close();
        }

        private void CreateTables()
        {
            // The statement returns no rows; the reader is closed at once and only the table side
            // effect matters.
            RunSqlCommand(_createTable, new List<SQLParameter>()).Close();
            CloseSqlConnection();
        }

        public bool ContainsItem(string id)
        {
            int result = 0;
            List<SQLParameter> parameters = new List<SQLParameter>
            {
                new SQLParameter { Key = "@ItemID", Value = id, DbType = System.Data.SqlDbType.VarChar },
            };
            SqlDataReader? dataReader = RunSqlCommand(_containsItemByID, parameters);

            while (dataReader.Read())
            { result = Convert.ToInt32(dataReader.GetValue(0)); }

            dataReader.Close();
            CloseSqlConnection();
            // ItemID is the primary key, so the count is 0 or 1 and equality with 1 means the row
            // exists.
            return result == 1;
        }

        /// <summary>
        /// A null sourceStream means only metadata changed, so FileContent is left out of the
        /// statement. Otherwise the whole stream is copied into memory and stored.
        /// </summary>
        public void CreateOrUpdateItem(RepositoryItem item, string importUserData, Stream sourceStream)
        {
            byte[]? fileContent = null;
            bool onlyMetaDataChanged;
           
            if (sourceStream is not null)
            {
                using MemoryStream? ms = new MemoryStream();
                sourceStream.CopyTo(ms);
                fileContent = ms.ToArray();
                onlyMetaDataChanged = false;
            }
            else
            {
                onlyMetaDataChanged = true;
            }

            var containsItem = ContainsItem(item.InternalID);
            // An existing row is reloaded through GetItem and given the new descriptor and time,
            // keeping its stored ID and Type; a new item is built from the argument.
            var repositoryItem = containsItem ? GetItem(item.InternalID) : new RepositoryItem(item.InternalID, item.Descriptor, item.Type, item.LastModificationUTC);
           
            if (containsItem)
            {
                repositoryItem.Descriptor = item.Descriptor;
                repositoryItem.LastModificationUTC = item.LastModificationUTC;
            }

            // For example, an existing item with a null stream uses _updateSetMetadataOnly, and a
            // new item with a stream uses _insertWithoutMetadataOnly.
            string commandString = containsItem
                ? onlyMetaDataChanged ? _updateSetMetadataOnly : _updateWithoutMetadataOnly
                : onlyMetaDataChanged ? _insertSetMetadataOnly : _insertWithoutMetadataOnly;

            List<SQLParameter> parameters = new List<SQLParameter>();
            parameters.Add(new SQLParameter { Key = "@ItemID", Value = repositoryItem.InternalID, DbType = System.Data.SqlDbType.VarChar });
            parameters.Add(new SQLParameter { Key = "@Type", Value = repositoryItem.Type, DbType = System.Data.SqlDbType.VarChar });
            parameters.Add(new SQLParameter { Key = "@Descriptor", Value = repositoryItem.Descriptor, DbType = System.Data.SqlDbType.VarChar });
            // Stored as the ToBinary value so DateTime.FromBinary in GetAllItems restores both the
            // ticks and the Kind.
            parameters.Add(new SQLParameter { Key = "@LastModificationUTC", Value = repositoryItem.LastModificationUTC.ToBinary(), DbType = System.Data.SqlDbType.BigInt });
            parameters.Add(new SQLParameter { Key = "@FileContent", Value = fileContent, DbType = System.Data.SqlDbType.VarBinary });
            // ProjectID and JsonToSave come from Program's current values, so every save rewrites
            // them.
            parameters.Add(new SQLParameter { Key = "@ProjectID", Value = Program.ProjectID, DbType = System.Data.SqlDbType.Int });
            parameters.Add(new SQLParameter { Key = "@JsonToSave", Value = Program.JsonToSave, DbType = System.Data.SqlDbType.VarChar });

            RunSqlCommand(commandString, parameters).Close();
            CloseSqlConnection();
        }

        public void DeleteItem(string id)
        {
            List<SQLParameter> parameters = new List<SQLParameter>
            {
                new SQLParameter { Key = "@ItemID", Value = id, DbType = System.Data.SqlDbType.VarChar },
            };

            // Deleting an ID with no row affects nothing and raises no error.
            RunSqlCommand(_deleteItem, parameters).Close();
            CloseSqlConnection();
        }

        public IEnumerable<RepositoryItem> GetAllItems()
        {
            var result = new List<RepositoryItem>();
            List<SQLParameter> parameters = new List<SQLParameter>();

            using var dataReader = RunSqlCommand(_getAllItems, parameters);

            if (dataReader.HasRows)
            {
                while (dataReader.Read())
                {
                    // The constructor takes ID, descriptor, type and time, hence the column order
                    // 0, 2, 1, 3; the length in column 4 is not read.
                    result.Add(new RepositoryItem(
                    dataReader.GetString(0),
                    dataReader.GetString(2),
                    dataReader.GetString(1),
                    DateTime.FromBinary(dataReader.GetInt64(3))));
                }
            }

            dataReader.Close();
            CloseSqlConnection();
            return result;
        }

        public RepositoryItem GetItem(string id)
        {
            // Loads every row and filters in memory, so each lookup reads the whole table; an
            // unknown ID yields null.
            var allItems = GetAllItems().ToList();

            if (allItems.Count > 0 && allItems.Where(x => x.InternalID == id).Count() > 0)
            {
                return allItems.Where(x => x.InternalID == id).First();
            }

            return null;
        }

        /// <summary>
        /// Copies the stored bytes into destinationStream at its current position; a missing row or
        /// NULL FileContent writes nothing.
        /// </summary>
        public void LoadItem(string id, System.IO.Stream destinationStream, CancellationToken cancelToken)
        {
            byte[] fileContent = null;
            List<SQLParameter> parameters = new List<SQLParameter>
            {
                new SQLParameter { Key = "@ItemID", Value = id, DbType = System.Data.SqlDbType.VarChar },
            };

            var dataReader = RunSqlCommand(_loadItem, parameters);
            while (dataReader.Read())
            {
                // A metadata-only insert leaves FileContent NULL, which arrives as DBNull and is
                // skipped.
                if (dataReader.GetValue(0) != DBNull.Value)
                {
                    fileContent = (byte[])dataReader.GetValue(0);
                }
            }

            dataReader.Close();
            CloseSqlConnection();

            if (fileContent is not null)
            {
                destinationStream.Write(fileContent, 0, fileContent.Length);
            }
        }

        /// <summary>
        /// Returns a new MemoryStream owned by the caller and rewound to 0; it is empty when the
        /// row is missing or has no content.
        /// </summary>
        public Stream LoadItemFileContent(string id)
        {
            byte[] fileContent = null;
            Stream resultStream = new MemoryStream();

            List<SQLParameter> parameters = new List<SQLParameter>
            {
                new SQLParameter { Key = "@ItemID", Value = id, DbType = System.Data.SqlDbType.VarChar },
            };

            var dataReader = RunSqlCommand(_loadItem, parameters);
            while (dataReader.Read())
            {
                if (dataReader.GetValue(0) != DBNull.Value)
                {
                    fileContent = (byte[])dataReader.GetValue(0);
                }
            }

            dataReader.Close();
            CloseSqlConnection();
            if (fileContent is not null)
            {
                resultStream.Write(fileContent, 0, fileContent.Length);
            }
            resultStream.Position = 0;

            return resultStream;
        }
        public bool LockItem(string id)
        {
            return true;
        }

        public void UnlockItem(string id)
        {            
        }

        /// <summary>
        /// Replaces Descriptor and JsonToSave without touching TimestampUTC or FileContent; an
        /// unknown ID updates no row.
        /// </summary>
        public void SetItemMetadata(string itemID, string descriptor)
        {
            List<SQLParameter> parameters = new List<SQLParameter>
            {
                new SQLParameter { Key = "@ItemID", Value = itemID, DbType = System.Data.SqlDbType.VarChar },
                new SQLParameter { Key = "@Descriptor", Value = descriptor, DbType = System.Data.SqlDbType.VarChar },
                new SQLParameter { Key = "@JsonToSave", Value = Program.JsonToSave, DbType = System.Data.SqlDbType.VarChar },

            };

            RunSqlCommand(_setItemMetadata, parameters).Close();
            CloseSqlConnection();
        }
    }
}
