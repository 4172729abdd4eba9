/*
 * Loads and saves a DefaultMappingConfig as XML through SerializeHelper. Reading first loads the
 * file into an XmlDocument and then deserializes it. Saving serializes the config to an
 * XmlDocument and then writes it to the path.
 */
using System.Security.Cryptography;
using System.Xml;
using BriraLin.RAC.BIMClientService.ModelingService;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.Service
{
    /// <summary>
    /// XML文件读取操作类
    /// </summary>
    public static class XmlOperatorService
    {
        /// <summary>
        /// 读配置图纸映射XMl文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>配置文件对象</returns>
        public static DefaultMappingConfig ReadMappingConfig(string filePath)
        {
            var configXml = new XmlDocument();
            // Load throws on a missing file or malformed XML before any deserializing takes place.
            configXml.Load(filePath);
            var deserialize = SerializeHelper.XmlToObj<DefaultMappingConfig>(configXml);

            return deserialize;
        }

        /// <summary>
        /// 保存配置图纸映射XMl文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="config">配置文件对象</param>
        public static void SaveMappingConfig(string filePath, DefaultMappingConfig config)
        {
            var serialize = SerializeHelper.ObjToXmlDoc(config);
            // Save creates the file at filePath, or overwrites it if it already exists.
            serialize.Save(filePath);
        }
    }
}
