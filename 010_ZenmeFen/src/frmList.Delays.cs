/*
 * Holds the pause lengths, in milliseconds, that frmList uses between sends on the 485, UDP and
 * 433 links, plus a delegate type that takes an index.
 */
using System.Windows.Forms;
using ZedGraph;
using Module;
using WeifenLuo.WinFormsUI.Docking;
using BLL;
namespace ZenmeFen
{
    public partial class frmList : DockContent
    {   
        /// <summary>
        /// 发往485的间隔时间（单位：毫秒）
        /// </summary>
        static int DelayTime_485 = 100;
        /// <summary>
        /// 发往UDP的间隔时间（单位：毫秒）
        /// </summary>
        static int DelayTime_UDP = 10;
        /// <summary>
        /// 发往433的间隔时间（单位：毫秒）
        /// </summary>
        static int DelayTime_433 = 200;
        delegate void UpdateInfo(int indx);
    }
}
