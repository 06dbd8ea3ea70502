/*
 * Exports records to a single-sheet .xls workbook. Each public exporter builds a list of string
 * rows, one header row followed by one row per record, and passes it to Save, which writes the
 * file. The two exporters differ only in their header texts and in which record fields they pick.
 * Save writes every row in order and overwrites any file already at the path.
 */
using System.Collections.Generic;
using System.IO;
using Module;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExportData
{
    /// <summary>
    /// 导出Excel（.xls）文件
    /// </summary>
    public class ExportData
    {
        /// <summary>
        /// 导出历史数据
        /// </summary>
        public void ExportHistoryData(IList<DataItemInfo> items, string path)
        {
            List<string[]> rows = new List<string[]>();
            // This header is sheet row 0, so its column order must match the order of the fields
            // in each data row below.
            rows.Add(new string[] { "设备名称", "设备地址", "设备位置", "设备型号", "温度值", "湿度值", "温度范围", "湿度范围", "记录时间" });
            foreach (DataItemInfo item in items)
            {
                // Temp and Humi use default ToString, so their format follows the current culture,
                // while ReadTime has a fixed format; every cell is stored as text.
                rows.Add(new string[] { item.DevName, item.DevAddress, item.DevLocation, item.DevModel, item.Temp.ToString(), item.Humi.ToString(),
                    item.TempRange, item.HumiRange, item.ReadTime.ToString("yyyy-MM-dd HH:mm:ss") });
            }
            Save(rows, "历史数据", path);
        }

        /// <summary>
        /// 导出报警数据
        /// </summary>
        public void ExportAlarmData(IList<AlarmDHT> items, string path)
        {
            List<string[]> rows = new List<string[]>();
            rows.Add(new string[] { "设备名称", "设备地址", "设备位置", "报警时间", "报警类型", "报警值", "预警范围", "短信报警" });
            foreach (AlarmDHT item in items)
            {
                // Address is written as text like every other cell, so Excel will not treat it as
                // a number.
                rows.Add(new string[] { item.Name, item.Param.Address.ToString(), item.FullPath, item.AlarmTime, item.Type, item.AlarmValue.ToString(), item.Bound, item.SMS });
            }
            Save(rows, "报警数据", path);
        }

        /// <summary>
        /// List index r becomes sheet row r and array index c becomes column c. Rows may have
        /// different lengths. With no records, the sheet holds only the header row.
        /// </summary>
        private void Save(List<string[]> rows, string sheetName, string path)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet(sheetName);
            for (int r = 0; r < rows.Count; r++)
            {
                IRow row = sheet.CreateRow(r);
                for (int c = 0; c < rows[r].Length; c++)
                {
                    row.CreateCell(c).SetCellValue(rows[r][c]);
                }
            }
            // The whole workbook is built in memory before the file is opened, and FileMode.Create
            // then truncates any existing file before the write.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }
    }
}
