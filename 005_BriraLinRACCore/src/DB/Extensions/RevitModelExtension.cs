/*
 * Extension methods that build file paths and names for a Revit model from its model name.
 * Directory and file name are joined with a forward slash.
 */
using System.IO;

namespace BriraLin.RAC.Core.DB.Extensions
{
    public static class RevitModelExtension
    {
        public static string GetDekPath(this Core.RevitModel.IRevitModel model, string path)
        {
            // For path "C:/out" and model name "A", this gives "C:/out/A.dek". The path is used as
            // given, so a trailing slash would be doubled.
            return path + "/" + model.ModelInfo.ModelName + ".dek";
        }

        public static string GetQdkPath(this Core.RevitModel.IRevitModel model, string path)
        {
            return path + "/" + model.ModelInfo.ModelName + ".qdk";
        }

        /// <summary>
        /// Derives the name from the model name through ModelFileHelper, with no directory.
        /// </summary>
        public static string GetCurrentQdName(this Core.RevitModel.IRevitModel model)
        {
            return ModelFileHelper.GetQdName(model.ModelInfo.ModelName);
        }

        public static string GetCurrentDeName(this Core.RevitModel.IRevitModel model)
        {
            return ModelFileHelper.GetDeName(model.ModelInfo.ModelName);
        }

        /// <summary>
        ///     path 是另存路径，即模型文件的上级目录，用于存放生成的文件；condition 的文件名（不含扩展名）作为 dek 文件名。
        /// </summary>
        public static string GetUserDekPath(this Core.RevitModel.IRevitModel model, string path, string condition)
        {
                // Unlike GetDekPath, the file name comes from condition. For example, condition
                // "cfg/y.txt" gives path + "/y.dek".
                return path + "/" + Path.GetFileNameWithoutExtension(condition) + ".dek";
        }
    }
}
