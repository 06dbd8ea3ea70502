/*
 * Edits the database settings kept in Config.xml in the startup directory, saves them, and runs
 * maintenance on the chosen Access file or SQL Server database. The constructor fills the controls
 * from the config through ReadSetting, and btnDone_Click writes them back through WriteSetting.
 * The dbFile field is loaded at startup and replaced by btnSelectFile_Click, and backup, restore
 * and compact all act on it. The SQL handlers each build their own connection string from the text
 * boxes, picking Windows or SQL login by the combo index. Initialization deletes or resets the
 * tables ticked in the five check boxes, through Jet OLE DB or SQL Server according to the radio
 * button.
 */
#region 引用空间
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using XML;
using Module;
#endregion 

namespace DatabaseMaster
{
    public partial class frmMain : Form
    {
        private string dbFile;//ACCESS数据文件路径
        /// <summary>
        /// Reader and writer bound to the config file; WriteSetting checks for the file at this
        /// same path before saving.
        /// </summary>
        ReadWriteXML read_write_XML = new ReadWriteXML(Application.StartupPath + "\\\\Config.xml");
        /// <summary>
        /// Filled by ReadSetting from the config and rebuilt by WriteSetting before saving.
        /// btn_Attach_Click overwrites it with a master-catalog string, but only the value built in
        /// WriteSetting ever reaches the config.
        /// </summary>
        private string connectstring = string.Empty;//SQL数据库连接语句

        public frmMain()
        {
            InitializeComponent();
            // Index 0 is the "Windows集成验证" item. Setting it fires
            // cmb_Logo_type_SelectedIndexChanged, which disables the user name and password boxes
            // until ReadSetting selects the other item.
            cmb_Logo_type.SelectedIndex = 0;//默认SQL验证方式
            // Any exception while reading, not only a missing file, leads to a new config file.
            // Controls filled before the exception keep their values.
            try
            {
                //读取配置文件
                ReadSetting();//读取当前系统配置信息
            }
            catch
            {
                //如果配置文件不存在则重新创建一个
                read_write_XML.CreateConfigFile();
            }
           
        }

        /// <summary>
        /// 保存系统配置信息
        /// </summary>
        private void WriteSetting()
        {
            // Recreates the config file if it was removed after startup, so the write below has a
            // file to go into.
            if (!File.Exists(Application.StartupPath + "\\\\Config.xml"))
            {
                //如果配置文件不存在则重新创建一个
                read_write_XML.CreateConfigFile();
            }
            // Example: server "srv" and database "db" with index 0 give "Data Source=srv;Initial
            // Catalog=db;Integrated Security=True". Text is inserted exactly as typed.
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                //构造SQL数据库连接字符串
                 connectstring = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text, txt_Data_Name.Text);
            }
            else
            {
                // With SQL login the user name and password become part of the connection string
                // that is saved to the config.
                connectstring = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}",
                    txt_SQL_Name.Text, txt_Data_Name.Text, txt_UserName.Text, txt_Password.Text);

            }
            // Every field is copied from the controls. Logotype stores the combo's display text,
            // which ReadSetting later assigns back to the combo.
            DatabaseInfo dbInfo = new DatabaseInfo();
            dbInfo.AccessPath = txt_FilePath.Text;
            dbInfo.DatabaseName = txt_Data_Name.Text;
            dbInfo.Logotype = cmb_Logo_type.Text;
            dbInfo.Password = txt_Password.Text;
            dbInfo.SqlName = txt_SQL_Name.Text;
            dbInfo.UserName = txt_UserName.Text;
            dbInfo.ConnectString = connectstring;
            // "1" marks Access and "2" marks SQL; ReadSetting treats any value other than "2" as
            // Access.
            if (rdio_ACCESS.Checked)
            {
                dbInfo.DatabaseType = "1";
            }
            else
            {
                dbInfo.DatabaseType = "2";
            }

            read_write_XML.WriteDataBaseInfo(dbInfo);
        }

        private string Encrypt(string desc)
        {
            return "";

        }
        
        /// <summary>
        /// 读取配置信息
        /// </summary>
        private void ReadSetting()
        {
            // When this returns null the controls keep their designer defaults and dbFile stays
            // unset.
            DatabaseInfo dbInfo = read_write_XML.ReadDataBaseInfo();//读取配置文件
            
          

            if(dbInfo == null)
            {
                return;
            }

            if (dbInfo.DatabaseType == "2")
            {
                rdio_SQL.Checked = true;
            }
            else
            {
                rdio_ACCESS.Checked = true;
            }
            txt_Data_Name.Text = dbInfo.DatabaseName;
            txt_FilePath.Text = dbInfo.AccessPath;
            txt_UserName.Text = dbInfo.UserName;
            txt_Password.Text = dbInfo.Password;
            txt_SQL_Name.Text = dbInfo.SqlName;
            // Setting Text on a DropDownList combo selects the item with that text. This fires the
            // selection handler, which enables or disables the credential boxes to match.
            cmb_Logo_type.Text = dbInfo.Logotype;
            connectstring = dbInfo.ConnectString;
            // dbFile is set here, at startup, and again when another file is picked. Backup,
            // restore and compact use it; initialization uses txt_FilePath.
            dbFile = dbInfo.AccessPath;
            // An empty saved path falls back to root.mdb one level above the current working
            // directory. txt_FilePath stays empty then, so Access initialization does nothing
            // while backup and compact still use the fallback.
            if(dbInfo.AccessPath.Length == 0)
            {
                dbFile = "..\\root.mdb";
            }
        }

        /// <summary>
        /// ACCESS数据库压缩
        /// </summary>
        /// <param name="file">要压缩的目标文件</param>
        private void Compact(string file)
        {
            // Thrown before the try block, so this message is not wrapped with the
            // compaction-failure prefix below.
            if (!File.Exists(file))
            {
                throw new Exception(file + "目标文件不存在，压缩失败");
            }
            try
            {
                // The temporary name joins year, hour, minute and second with no padding. For
                // example, hour 9, minute 5 and second 7 append "957", then ".bak". It is a
                // relative path, so the file goes in the current working directory.
                string datetime = System.DateTime.Now.Year.ToString();
                datetime += System.DateTime.Now.Hour.ToString();
                datetime += System.DateTime.Now.Minute.ToString();
                datetime += System.DateTime.Now.Second.ToString()+".bak";
                string desConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + datetime;
                string srcConn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
                JRO.JetEngineClass jeClass = new JRO.JetEngineClass();
                // Writes a compacted copy of the source to the temporary file; the source itself
                // is not changed by this call.
                jeClass.CompactDatabase(srcConn, desConn);
                // The compacted copy replaces the original, then the temporary file is removed. If
                // the copy throws, the temporary file is left behind.
                System.IO.File.Copy(datetime, file, true);
                System.IO.File.Delete(datetime);
                jeClass = null;
                MessageBox.Show("数据库压缩成功!", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception e)
            {
                // Every failure is rethrown with "压缩数据库失败" in front of the original message.
                // btnCompact_Click does not catch it.
                throw new Exception("压缩数据库失败" + e.Message);
            }
        }

        /// <summary>
        /// 备份ACCESS数据库文件
        /// </summary>
        private void Backup()
        {
            try
            {
                // The backup target is fixed at StartupPath\DB\DB.BAK and is overwritten each
                // time, so only the latest backup exists. Recover reads the same path.
                string destPath = Application.StartupPath + "\\DB";
                //检查数据库文件是否存在
                if (!File.Exists(dbFile))
                {
                    MessageBox.Show("数据库文件不存在，数据备份失败！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //检查目标目录是否存在,如果不存在则创建
                if (!Directory.Exists(destPath))
                {
                    Directory.CreateDirectory(destPath);
                }
                System.IO.File.Copy(dbFile, destPath + "\\DB.BAK", true);
                MessageBox.Show("数据库备份成功!", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception MyError)
            {
                MessageBox.Show("数据备份失败！" + MyError.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// 恢复上次备份的ACCESS数据库文件
        /// </summary>
        private void Recover()
        {
            try
            {
                // Same fixed path that Backup writes.
                string backupFile = Application.StartupPath + "\\DB\\DB.BAK";
                if (!File.Exists(backupFile))
                {
                    MessageBox.Show("备份文件不存在，数据恢复失败！", "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This overwrites dbFile, the file loaded at startup or picked since.
                System.IO.File.Copy(backupFile, dbFile, true);
                MessageBox.Show("数据库恢复成功!", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception MyError)
            {
                MessageBox.Show("数据恢复失败！" + MyError.Message, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBak_Click(object sender, EventArgs e)
        {
            this.Backup();
        }

        /// <summary>
        /// 恢复数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecover_Click(object sender, EventArgs e)
        {
            this.Recover();
        }
       
        /// <summary>
        ///  压缩数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompact_Click(object sender, EventArgs e)
        {
            // Passes dbFile, which may be the root.mdb fallback rather than the path shown in
            // txt_FilePath.
            Compact(dbFile);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Exits without calling WriteSetting, so edits not confirmed with btnDone are not
            // saved.
            Application.Exit();
        }

        /// <summary>
        /// 测试SQL连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string sqlConnectString = string.Empty;//sql连接语句
            // Falls back to master when no database name is typed, so the test then checks only
            // the server and the login.
            string databaseName = "master";//默认数据库设为master

            if (string.IsNullOrEmpty(txt_SQL_Name.Text))
            {
                // Exceptions thrown here are not caught inside this handler.
                throw new Exception("SQL实例名不能为空");
            }

            //检查数据库名称是否为空
            if (!string.IsNullOrEmpty(txt_Data_Name.Text))
            {
                databaseName = txt_Data_Name.Text;//如果已经输入数据库名称则用输入的数据库名称
            }
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                sqlConnectString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text, databaseName);
            }
            else
            {
                sqlConnectString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}",
                    txt_SQL_Name.Text, databaseName,txt_UserName.Text, txt_Password.Text);

            }
            // The string is local: a successful test neither saves the settings nor changes the
            // connectstring field.
            using (SqlConnection connect = new SqlConnection(sqlConnectString))
            {
                try
                {
                    connect.Open();
                    MessageBox.Show("连接数据库成功！", "测试成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch
                {
                    // Any failure of Open is replaced by this fixed checklist message, and the
                    // original error text is dropped.
                    throw new Exception("连接失败，请检查输入项后重试!\r\n\r\n1、数据库实例是否已经开启，请与服务器管理员联系确认\r\n2、检查网络是否通畅\r\n3、登录密码是否已经正确输入");
                }
            }
        }

        /// <summary>
        /// 选择ACCESS数据库文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // Offers only .mdb files, starting in the startup directory with root.mdb as the
            // default name.
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "数据库文件|*.mdb";
            open.FileName = "root.mdb";
            open.InitialDirectory = Application.StartupPath;
            if (open.ShowDialog() == DialogResult.OK)
            {
                // Changes the path in memory only; it reaches the config only when btnDone is
                // clicked.
                txt_FilePath.Text = open.FileName;
                dbFile = open.FileName;
            }
        }

        /// <summary>
        /// 确认把配置信息保存到配置文件中
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // Exceptions from WriteSetting are not caught here, so the success message appears
            // only when saving returned normally.
            this.WriteSetting();
            MessageBox.Show("设置信息已经保存成功", "保存", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// 附加数据库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Attach_Click(object sender, EventArgs e)
        {
       
            // Both names are required here, unlike the connection test, which can fall back to
            // master.
            if (string.IsNullOrEmpty(txt_SQL_Name.Text))
            {
                throw new Exception("SQL实例名不能为空");
            }
            if (string.IsNullOrEmpty(txt_Data_Name.Text))
            {
                throw new Exception("数据库名不能为空");
            }

            //构造SQL数据库连接字符串
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                // Connects to master because the database to attach does not exist yet; this also
                // replaces the connectstring field.
                connectstring = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text,"master");
            }
            else
            {
                connectstring = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}",
                    txt_SQL_Name.Text, "master", txt_UserName.Text, txt_Password.Text);
            }
            using (SqlConnection connect = new SqlConnection(this.connectstring))
            {
                try
                {
                    //测试连接是否成功
                        connect.Open();

                        // Parameterized lookup of the typed name; any row returned means the name
                        // is already in use.
                        SqlCommand sqlCmd = new SqlCommand("select name from sysdatabases where name=@name", connect);//初始化sql语句
                        sqlCmd.Parameters.AddWithValue("@name", txt_Data_Name.Text);
                        SqlDataReader dr = sqlCmd.ExecuteReader();

                        if (dr.Read())
                        {
                            MessageBox.Show("数据库名称已经存在请重新输入数据库名。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Closes and returns with the name box focused and selected so it can
                            // be retyped.
                            connect.Close();
                            txt_Data_Name.Focus();
                            txt_Data_Name.SelectAll();
                            dr.Close();
                            return;
                        }
                        else
                        {
                            dr.Close();
                        }

                        // Opens in StartupPath\SQLData and lists only .mdf files; cancelling the
                        // dialog attaches nothing.
                        OpenFileDialog open = new OpenFileDialog();
                        open.InitialDirectory = Application.StartupPath + "\\SQLData";
                        open.Filter = "MDF文件|*.mdf";
                        if (open.ShowDialog() == DialogResult.OK)
                        {
                            if (MessageBox.Show("点击确定后开始进行附加数据库确定吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                            {
                                return;
                            }
                            // Reuses the same command, so the @name parameter added for the lookup
                            // also supplies @dbname; only @filename is added. Only the chosen .mdf
                            // file is passed as filename1.
                            sqlCmd.CommandText = "sp_attach_db @dbname = @name, @filename1 = @filename";
                            sqlCmd.CommandType = CommandType.Text;
                            sqlCmd.Parameters.AddWithValue("@filename", open.FileName);
                            int ret = sqlCmd.ExecuteNonQuery();
                            if (ret != 1)
                            {
                                MessageBox.Show("数据库文件已经成功附加到服务器请测试连接是否成功！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                    }
                        
                }
                catch (SqlException)
                {
                    // Any SqlException from the lookup or the attach ends up here, with a message
                    // about the file already being attached.
                    MessageBox.Show("附加数据库失败此数据文件可能已经被附加。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    // Exceptions other than SqlException are replaced by the fixed
                    // connection-failure message and rethrown.
                    throw new Exception("连接失败，请检查输入项后重试!\r\n\r\n1、数据库实例是否已经开启，请与服务器管理员联系确认\r\n2、检查网络是否通畅\r\n3、登录密码是否已经正确输入");
                }
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Done_Click(object sender, EventArgs e)
        {
            // The Access branch uses the path in txt_FilePath, not dbFile.
            if (rdio_ACCESS.Checked)//如果使用的是ACCESS数据库
            {
                // An empty or missing path returns silently, with no message.
                if (string.IsNullOrEmpty(txt_FilePath.Text))
                {
                    return;
                }
                if (!File.Exists(txt_FilePath.Text))
                {
                    return;
                }
                if (MessageBox.Show("确定要初始化已选择的数据吗？初始化后不能恢复！", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                using (OleDbCommand oleCmd = new OleDbCommand())
                {
                    // The connection is opened before the try block, so a failure to open is not
                    // handled by the catches below.
                    OleDbConnection oleConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txt_FilePath.Text);
                    oleConn.Open();
                    oleCmd.Connection = oleConn;
                    string strSql = string.Empty;
                    // Each statement runs on its own with no transaction, so tables cleared
                    // earlier stay cleared if a later statement fails.
                    try
                    {
                        //删除报警数据
                        if (chk_Alarm.Checked)//报警记录表
                        {
                            strSql = "delete from tab_alarm";
                            oleCmd.CommandText = strSql;
                            oleCmd.ExecuteNonQuery();
                        }
                        if (chk_restore.Checked)//历史数据
                        {
                            strSql = "delete from tab_data";
                            oleCmd.CommandText = strSql;
                            oleCmd.ExecuteNonQuery();
                        }
                        if (chk_DHT.Checked)//温湿度信息数据
                        {
                            // In Access, tab_dht rows are kept and their fields reset, while the
                            // SQL branch truncates tab_dht entirely.
                            strSql = "update tab_dht set address=0,_use=false,sendmsg=false,ringalarm=false";
                            oleCmd.CommandText = strSql;
                            oleCmd.ExecuteNonQuery();
                        }
                        if (chk_sms.Checked)//短信记录
                        {
                            strSql = "delete from tab_sms";
                            oleCmd.CommandText = strSql;
                            oleCmd.ExecuteNonQuery();
                        }
                        if (chk_ring.Checked)//电话拨号记录
                        {
                            strSql = "delete from tab_ring";
                            oleCmd.CommandText = strSql;
                            oleCmd.ExecuteNonQuery();
                        }
                        oleConn.Close();
                        oleCmd.Dispose();
                        oleConn.Dispose();
                        MessageBox.Show("初始化完成！", "完成", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (OleDbException)
                    {
                        // Any OleDbException lands here, though the message names a missing table
                        // as the cause.
                        MessageBox.Show("初始化失败,数据表不存在！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("初始化失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else//如果是使用SQL数据库
            {
                string sqlConnectString = string.Empty;//sql连接语句
                
                // Missing names return silently, before any confirmation is asked.
                if (string.IsNullOrEmpty(txt_Data_Name.Text))
                {
                    return;
                }
                if (string.IsNullOrEmpty(txt_SQL_Name.Text))
                {
                    return;
                }
                // Targets the typed database itself, not master.
                if (cmb_Logo_type.SelectedIndex == 0)
                {
                    sqlConnectString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", txt_SQL_Name.Text, txt_Data_Name.Text);
                }
                else
                {
                    sqlConnectString = string.Format("Data Source={0};Initial Catalog={1};User ID={2};PassWord={3}",
                        txt_SQL_Name.Text, txt_Data_Name.Text, txt_UserName.Text, txt_Password.Text);

                }
                if (MessageBox.Show("确定要初始化已选择的数据吗？初始化后不能恢复！", "警告", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
                using (SqlCommand sqlCmd = new SqlCommand())
                {

                    SqlConnection sqlConnect = new SqlConnection(sqlConnectString);
                    sqlCmd.Connection = sqlConnect;
                    // Opened before the try block, so connection failures are not caught by the
                    // handlers below.
                    sqlConnect.Open();
                    string strSql = string.Empty;
                    try
                    {
                        if (chk_Alarm.Checked)//报警记录表
                        {
                            // TRUNCATE TABLE removes all rows of the table at once.
                            strSql = "truncate table tab_alarm";
                            sqlCmd.CommandText = strSql;
                            sqlCmd.ExecuteNonQuery();
                        }
                        if (chk_restore.Checked)//历史数据
                        {
                            strSql = "truncate table tab_data";
                            sqlCmd.CommandText = strSql;
                            sqlCmd.ExecuteNonQuery();
                        }
                        if (chk_DHT.Checked)//温湿度信息数据
                        {
                            strSql = "truncate table tab_dht";
                            sqlCmd.CommandText = strSql;
                            sqlCmd.ExecuteNonQuery();
                        }
                        if (chk_sms.Checked) { sqlCmd.CommandText = "truncate table tab_sms"; sqlCmd.ExecuteNonQuery(); }//短信记录
                        if (chk_ring.Checked) { sqlCmd.CommandText = "truncate table tab_ring"; sqlCmd.ExecuteNonQuery(); }//电话拨号记录
                    
                        sqlConnect.Close();
                        sqlCmd.Dispose();
                        sqlConnect.Dispose();
                        MessageBox.Show("初始化完成！", "完成", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (SqlException)
                    {
                        // Any SqlException, including a missing table, shows this message.
                        MessageBox.Show("初始化失败,数据表不存在！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("初始化失败！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
        }
        /// <summary>
        /// 用于数据初始化的复选框选中状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_DHT_CheckStateChanged(object sender, EventArgs e)
        {
            // Shared by all five check boxes; a ticked box turns red to mark a table that will be
            // cleared.
            if(((CheckBox)sender).Checked == true)
            {
                ((CheckBox)sender).ForeColor = Color.Red;
            }
            else
            {
                ((CheckBox)sender).ForeColor = Color.Black;
            }

        }

        /// <summary>
        /// 验证方式改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmb_Logo_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is Windows authentication, which does not use the credentials. The typed
            // values are kept while the boxes are disabled and are still saved by WriteSetting.
            if (cmb_Logo_type.SelectedIndex == 0)
            {
                txt_Password.Enabled = false;
                txt_UserName.Enabled = false;
            }
            else
            {
                txt_UserName.Enabled = true;
                txt_Password.Enabled = true;
            }
        }
    }
}
