/*
 * Keeps one set of database connection settings in an XML file at a fixed path. CreateConfigFile
 * seeds the file with an empty Option root. WriteDataBaseInfo replaces the whole file with one
 * child element per DatabaseInfo field, and ReadDataBaseInfo scans the file back into a new
 * DatabaseInfo by element name. Reading and writing both require the file to exist already, so
 * CreateConfigFile or an existing file must come first.
 */
using System;
using System.IO;
using System.Xml;

namespace XML
{
    public class ReadWriteXML
    {
        /// <summary>
        /// Target file used by all three methods; it is set once in the constructor.
        /// </summary>
        private string _path;

        public ReadWriteXML(string path)
        {
            _path = path;
        }

        /// <summary>
        /// 创建Config文件
        /// </summary>
        public void CreateConfigFile()
        {
            XmlDocument xDoc = new XmlDocument();
            // Save overwrites any existing file at the path, which wipes earlier settings.
            xDoc.LoadXml("<Option></Option>");
            xDoc.Save(_path);
        }

        #region 写入XML内容

        public bool WriteDataBaseInfo(Module.DatabaseInfo item)
        {
            // This check runs before the try, so a missing file raises an exception rather than
            // returning false.
            if (!File.Exists(_path))
            {
                throw new Exception("指定XML文件不存在");
            }
            try
            {
                // A null encoding makes the writer use UTF-8, and opening it truncates the file,
                // so every field is rewritten on each call.
                XmlTextWriter writer = new XmlTextWriter(_path, null);
                //写标准的开始符 
                writer.WriteStartDocument();
                //添加开始元素 
                writer.WriteStartElement("Option");

                writer.WriteElementString("DataBaseType", item.DatabaseType);
                writer.WriteElementString("FilePath", item.AccessPath);
                writer.WriteElementString("SQLName", item.SqlName);
                writer.WriteElementString("DatabaseName", item.DatabaseName);
                writer.WriteElementString("UserName", item.UserName);
                writer.WriteElementString("PassWord", item.Password);
                writer.WriteElementString("LogoMode", item.Logotype);
                writer.WriteElementString("ConnectString", item.ConnectString);

                //写入xml的关闭标记,这里不是元素的关闭标记 
                writer.WriteEndElement();
                //写入文件结束标记 
                writer.WriteEndDocument();
                writer.Close();
                return true;
            }
            catch
            {

                // Any failure inside the try, such as a null item, is reported as false instead of
                // being thrown.
                return false;
            }
        }

        #endregion
        #region 读取XML内容

        /// <summary> 
        /// 读取XML中的数据库信息 
        /// </summary> 
        public Module.DatabaseInfo ReadDataBaseInfo()
        {
            if (!File.Exists(_path))
            {
                throw new Exception("指定XML文件不存在");
            }
            XmlTextReader reader = new XmlTextReader(_path);
            // With no resolver, DTDs or external entities referenced by the file are not fetched.
            reader.XmlResolver = null;
            // Fields whose element is absent from the file keep the defaults of a new
            // DatabaseInfo.
            Module.DatabaseInfo info = new Module.DatabaseInfo();
            try
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Names are matched anywhere in the document, not only under Option,
                            // and when a name repeats the last one wins; for example,
                            // <SQLName>srv</SQLName> sets SqlName to "srv".
                            if (reader.Name == "DataBaseType")
                            {
                                // ReadString consumes the element's text and leaves the reader on
                                // its end tag, so the following name checks see that end tag and
                                // none of them match.
                                info.DatabaseType = reader.ReadString();
                            }
                            if (reader.Name == "FilePath")
                            {
                                info.AccessPath = reader.ReadString();
                            }
                            if (reader.Name == "SQLName")
                            {
                                info.SqlName = reader.ReadString();
                            }
                            if (reader.Name == "DatabaseName")
                            {
                                info.DatabaseName = reader.ReadString();
                            }
                            if (reader.Name == "UserName")
                            {
                                info.UserName = reader.ReadString();
                            }
                            if (reader.Name == "PassWord")
                            {
                                info.Password = reader.ReadString();
                            }
                            if (reader.Name == "LogoMode")
                            {
                                info.Logotype = reader.ReadString();
                            }
                            if (reader.Name == "ConnectString")
                            {
                                info.ConnectString = reader.ReadString();
                            }
                            break;
                    }
                }
                reader.Close(); return info;
            }
            catch
            {
                reader.Close();
                // Malformed XML yields null instead of an exception, so callers must check the
                // result for null.
                return null;
            }
        }

        #endregion
    }
}
