using System;
using System.Data;

namespace BriraLin.RAC.UserInterfaces.Common.Messages
{
    /// <summary>Where the loaded messages are shown.</summary>
    public enum MessageLoadScope
    {
        MessageBox,
        StatusBar
    }

    /// <summary>
    /// The creators' message table: one row per message (Key, Text). This product keeps no message
    /// server, so the table holds the texts the creators show themselves; the load completes at once.
    /// </summary>
    public class MessageLoader
    {
        private static readonly MessageLoader instance = new MessageLoader();

        public static MessageLoader Instance
        {
            get { return instance; }
        }

        public Action<DataTable> LoadMessageCompleted { get; set; }

        public void LoadMessageAsync(MessageLoadScope scope)
        {
            var table = new DataTable("Messages");
            table.Columns.Add("Key", typeof(string));
            table.Columns.Add("Text", typeof(string));
            table.Rows.Add("NoRoom", "当前文档没有可用的房间。");
            table.Rows.Add("Created", "房间构件已创建。");
            var completed = LoadMessageCompleted;
            if (completed != null) completed(table);
        }
    }
}
