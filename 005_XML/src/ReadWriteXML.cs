using System;
using System.IO;
using System.Xml;

namespace XML
{
    public class ReadWriteXML
    {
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
            xDoc.LoadXml("<Option></Option>");
            xDoc.Save(_path);
        }

        #region 写入XML内容

        public bool WriteDataBaseInfo(Module.DatabaseInfo item)
        {
            // A missing file throws rather than returning false, so callers must run
            // CreateConfigFile first; only failures while writing become false.
            if (!File.Exists(_path))
            {
                throw new Exception("指定XML文件不存在");
            }
            try
            {
                // A null encoding writes UTF-8, and the file is rebuilt from scratch, so only the
                // elements written below remain.
                XmlTextWriter TxtXmlUser = new XmlTextWriter(_path, null);
                //写标准的开始符 
                TxtXmlUser.WriteStartDocument();
                //添加开始元素 
                TxtXmlUser.WriteStartElement("Option");

                // These element names must match the ones ReadDataBaseInfo looks for, case
                // included.
                TxtXmlUser.WriteElementString("DataBaseType", item.DatabaseType);
                TxtXmlUser.WriteElementString("FilePath", item.AccessPath);
                TxtXmlUser.WriteElementString("SQLName", item.SqlName);
                TxtXmlUser.WriteElementString("DatabaseName", item.DatabaseName);
                TxtXmlUser.WriteElementString("UserName", item.UserName);
                TxtXmlUser.WriteElementString("PassWord", item.Password);
                TxtXmlUser.WriteElementString("LogoMode", item.Logotype);
                TxtXmlUser.WriteElementString("ConnectString", item.ConnectString);

                //写入xml的关闭标记,这里不是元素的关闭标记 
                TxtXmlUser.WriteEndElement();
                //写入文件结束标记 
                TxtXmlUser.WriteEndDocument();
                TxtXmlUser.Close();
                return true;
            }
            catch
            {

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
            XmlTextReader TxtXmlUser = new XmlTextReader(_path);
            // Setting no resolver stops the reader from fetching external DTDs or entities named
            // in the file.
            TxtXmlUser.XmlResolver = null;
            // Any element absent from the file leaves that field at its default. The empty file
            // from CreateConfigFile yields an object with nothing set.
            Module.DatabaseInfo temp = new Module.DatabaseInfo();
            try
            {
                while (TxtXmlUser.Read())
                {
                    switch (TxtXmlUser.NodeType)
                    {
                        case XmlNodeType.Element:
                            // ReadString leaves the reader on the matching end tag, so the later
                            // checks see the same name and do not match.
                            if (TxtXmlUser.Name == "DataBaseType")
                            {
                                temp.DatabaseType = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "FilePath")
                            {
                                temp.AccessPath = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "SQLName")
                            {
                                temp.SqlName = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "DatabaseName")
                            {
                                temp.DatabaseName = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "UserName")
                            {
                                temp.UserName = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "PassWord")
                            {
                                temp.Password = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "LogoMode")
                            {
                                temp.Logotype = TxtXmlUser.ReadString();
                            }
                            if (TxtXmlUser.Name == "ConnectString")
                            {
                                temp.ConnectString = TxtXmlUser.ReadString();
                            }
                            break;
                    }
                }
                TxtXmlUser.Close(); return temp;
            }
            catch
            {
                TxtXmlUser.Close();
                return null;
            }
        }

        #endregion
    }
}
