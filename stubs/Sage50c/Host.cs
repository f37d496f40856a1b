// Stand-in for the Sage 50c host's side of an add-in (S50cBL22 IChildPanel/ExtendedEventResult, S50cCore22 global settings with the
// front-office message box, the company's folders, VBA message-box styles, stdole pictures).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace S50cBL22
{
    /// <summary>A panel an add-in hands the host to embed in its configuration window.</summary>
    public interface IChildPanel
    {
        string Description { get; }
        int Handler { get; }
        stdole.StdPicture Picture { get; }
        string Title { get; }
        bool BeforeCancel();
        bool BeforeOk();
        bool CheckIDValue(string value);
        bool OnMenuItem(string MenuItemID);
        void SetBackcolor(int value);
        void SetFocus();
        void SetSize(float Width, float Height);
        bool Validate(ExtendedEventResult result);
        void Save();
    }

    /// <summary>What an add-in answers to a host event: Success false cancels it, with a message.</summary>
    public class ExtendedEventResult
    {
        public bool Success { get; set; } = true;
        public string ResultMessage { get; set; }
    }

    /// <summary>The company's folders.</summary>
    public class Folders
    {
        /// <summary>Environment variable with the shared folder (default: sage50c-share in the temp folder).</summary>
        public const string ShareFolderVariable = "SAGE50C_SHAREFOLDER";

        public SharedFolder ShareFolder
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(ShareFolderVariable);
                path = string.IsNullOrEmpty(path) ? Path.Combine(Path.GetTempPath(), "sage50c-share") : path;
                Directory.CreateDirectory(path);
                return new SharedFolder { Folder = path };
            }
        }
    }

    public class SharedFolder
    {
        public string Folder { get; set; }
    }
}

namespace S50cCore22
{
    using VBA;

    public interface _GlobalSettings
    {
        VbMsgBoxResult MsgBoxFrontOffice(string prompt, VbMsgBoxStyle buttons, string title);
    }

    /// <summary>
    /// The host's global settings. Every message is kept in <see cref="Messages"/>; it is also shown in a message box
    /// unless the environment variable SAGE50C_MSGBOX is "0" (unattended runs).
    /// </summary>
    public class GlobalSettingsClass : _GlobalSettings
    {
        public List<string> Messages { get; } = new List<string>();

        public VbMsgBoxResult MsgBoxFrontOffice(string prompt, VbMsgBoxStyle buttons, string title)
        {
            Messages.Add(prompt);
            if (Environment.GetEnvironmentVariable("SAGE50C_MSGBOX") == "0")
                return VbMsgBoxResult.vbOK;
            MessageBoxIcon icon = (buttons & VbMsgBoxStyle.vbExclamation) == VbMsgBoxStyle.vbExclamation ? MessageBoxIcon.Warning
                : (buttons & VbMsgBoxStyle.vbCritical) != 0 ? MessageBoxIcon.Error : MessageBoxIcon.None;
            MessageBox.Show(prompt, title, MessageBoxButtons.OK, icon);
            return VbMsgBoxResult.vbOK;
        }
    }
}

namespace VBA
{
    [Flags]
    public enum VbMsgBoxStyle
    {
        vbOKOnly = 0,
        vbCritical = 16,
        vbExclamation = 48
    }

    public enum VbMsgBoxResult
    {
        vbOK = 1
    }
}

namespace stdole
{
    /// <summary>A picture handed to the host (the add-in's panels hand none).</summary>
    public interface StdPicture
    {
    }
}
