/*
 * Gives the app one shared repository object and renames repository items. GetCurrentRepository
 * builds the repository on its first call and returns that same instance on every later call. It
 * picks a folder store or a SQL Server store from Program's settings. SetRepositoryItemProperties
 * reads an item's descriptor through that instance, changes its UI name and writes the descriptor
 * back.
 */
using combit.Reporting.Repository;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SmartLabel.Common.Repositories;
using SmartLabel.Win.Repositories;
using SmartLabelWin;
using System.Security.Cryptography;
using System.Text.Json;

namespace SmartLabel.Win.Helpers
{
    public class RepositoryHelper
    {
        /// <summary>
        /// Filled on first use and never reset, so later changes to Program.IsFolderMode,
        /// RepositoryFolder or ConnectionString do not switch the store.
        /// </summary>
        private static IRepository _fileRepository;
        public static IRepository GetCurrentRepository()
        {
            if (_fileRepository is null)
            {
                if (Program.IsFolderMode)
                {
                    _fileRepository = new FolderFileRepository(Program.RepositoryFolder);
                }
                else
                {
                    _fileRepository = new SQLServerFileRepository(Program.ConnectionString);
                }
            }

            return _fileRepository;
        }

        public static void SetRepositoryItemProperties(string itemId, string name)
        {
            // itemId must name an existing item; on the SQL store an unknown ID makes GetItem
            // return null.
            string descriptor = GetCurrentRepository().GetItem(itemId).Descriptor;
            var repItemDescriptor = RepositoryItemDescriptor.LoadFromDescriptorString(descriptor);
            repItemDescriptor.SetUIName(0, name);
            descriptor = repItemDescriptor.SerializeToString();

            // The write goes through the concrete class's SetItemMetadata; any store that is not a
            // FolderFileRepository is cast to SQLServerFileRepository.
            if (GetCurrentRepository() is FolderFileRepository)
            {
                ((FolderFileRepository)GetCurrentRepository()).SetItemMetadata(itemId, descriptor);
            }
            else
            {
                ((SQLServerFileRepository)GetCurrentRepository()).SetItemMetadata(itemId, descriptor);
            }
        }


    }
}
