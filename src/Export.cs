/*
 * Exports domain data to files the user picks in a save dialog. ExportDomain writes each ListBox
 * item on its own line. The DataGrid exports write a tab-separated header of the visible column
 * headers, then one line per WhoisMode row. Each public export builds a time-stamped default file
 * name and stops if the dialog is cancelled. It shows an error box on any exception. Otherwise it
 * shows the path and tries to open the file with the program associated with it. The lose,
 * registered and unregistered exports keep only rows whose RegisStatus equals the matching status
 * text, and ExportSelected uses the grid's selected rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;

namespace ValdeNo
{
    class Export
    {
        /// <summary>
        /// Offers Excel, text and all-file filters. It returns the chosen path, or null when the
        /// dialog is cancelled or closed.
        /// </summary>
        private string SaveFileDialog(string FileName)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel|*.xls|Txt|*.txt|All files|*.*";
            dlg.FileName = FileName;
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                return dlg.FileName;
            }
            return null;
        }


        /// <summary>
        /// The bool argument only picks this overload, which offers text and all-file filters. It
        /// returns null on cancel.
        /// </summary>
        private string SaveFileDialog(string FileName, bool tr)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Txt|*.txt|All files|*.*";
            dlg.FileName = FileName;
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                return dlg.FileName;
            }
            return null;
        }


        /// <summary>
        /// Writes every ListBox item as one line. Each item must be a string, because the foreach
        /// casts each element to string.
        /// </summary>
        public void ExportDomain(ListBox list)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("生成列表-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")), true);
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    string BasePath = AppDomain.CurrentDomain.BaseDirectory;
                    // The dialog returns a rooted path, and Path.Combine returns a rooted second
                    // argument unchanged. The file therefore goes where the user chose, not under
                    // the application folder. Passing false overwrites any existing file.
                    using (StreamWriter writer = new StreamWriter(System.IO.Path.Combine(BasePath, StrOutPutFilePath), false, Encoding.Default))
                    {
                        foreach (string item in list.Items)
                        {
                            writer.WriteLine(item);
                            // Flushing after every line pushes each item to disk as it is written.
                            writer.Flush();
                        }
                    }
                }
                catch
                {
                    // Any failure, including a bad cast or an I/O error, ends here. The success
                    // box and the open attempt are then skipped.
                    DomMessageBox.Show("导出错误");
                    return;
                }

                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    // Opens the exported file with the program the shell associates with its
                    // extension. Failures, such as no associated program, are ignored.
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Exports every row in the grid with no status filter.
        /// </summary>
        public void ExportAll(DataGrid table)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("全部-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    // All three status flags are false, so every row in table.Items is written.
                    DataGridToTsv(table, StrOutPutFilePath, false, false, false);
                }
                catch
                {
                    DomMessageBox.Show("导出错误");
                    return;
                }
                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Exports only rows whose status is the failed-query text.
        /// </summary>
        public void ExportLose(DataGrid table)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("查询失败-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    // Only lose is true, so rows with any other RegisStatus are skipped.
                    DataGridToTsv(table, StrOutPutFilePath, true, false, false);
                }
                catch
                {
                    DomMessageBox.Show("导出错误");
                    return;
                }
                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Exports only rows whose status is the registered text.
        /// </summary>
        public void ExportRegedited(DataGrid table)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("已注册-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    DataGridToTsv(table, StrOutPutFilePath, false, true, false);
                }
                catch
                {
                    DomMessageBox.Show("导出错误");
                    return;
                }
                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }


        /// <summary>
        /// Exports only rows whose status is the unregistered text.
        /// </summary>
        public void ExportNoRegedited(DataGrid table)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("未注册-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    DataGridToTsv(table, StrOutPutFilePath, false, false, true);
                }
                catch
                {
                    DomMessageBox.Show("导出错误");
                    return;
                }
                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Exports the grid's selected rows, without any status filter.
        /// </summary>
        public void ExportSelected(DataGrid table)
        {
            string StrOutPutFilePath = this.SaveFileDialog(string.Format("当前选择-{0}-星河扫米导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(StrOutPutFilePath))
            {
                try
                {
                    // Passing selected as true switches the row source to SelectedItems. With
                    // nothing selected, only the header is written.
                    DataGridToTsv(table, StrOutPutFilePath, false, false, false, true);
                }
                catch
                {
                    DomMessageBox.Show("导出错误");
                    return;
                }
                DomMessageBox.Show("导出成功\r\n" + StrOutPutFilePath);
                try
                {
                    System.Diagnostics.Process.Start(StrOutPutFilePath);
                }
                catch
                { }
            }
        }




        /// <summary>
        /// Writes tab-separated text with a header row; an .xls name still gets plain text. The
        /// status flags are meant to be used one at a time: two true flags need two different
        /// statuses at once, so no row passes.
        /// </summary>
        private void DataGridToTsv(DataGrid table, string file, bool lose, bool regedited, bool noregedited, bool selected)
        {
            string title = "";
            // FileMode.Create truncates an existing file.
            FileStream fs = new FileStream(file, System.IO.FileMode.Create);
            StreamWriter sw = new StreamWriter(new BufferedStream(fs), Encoding.Default);
            foreach (System.Windows.Controls.DataGridColumn col in table.Columns)
            {
                if (col.Visibility == System.Windows.Visibility.Visible)
                    title += col.Header.ToString() + "\t"; //栏位：自动跳格
            }
            // This strips the trailing tab. If no column is visible, title is empty and Substring
            // throws, so the caller shows its error box.
            title = title.Substring(0, title.Length - 1) + Environment.NewLine;
            sw.Write(title);//栏位：换行 
            System.Collections.IList itemsource = table.Items;
            if (selected)
            {
                itemsource = table.SelectedItems;
            }
            foreach (var obj in itemsource)
            {
                // Every row must be a WhoisMode. Any other item type throws InvalidCastException
                // and ends the export.
                WhoisMode emp = (WhoisMode)obj;
                // Each true flag requires one exact status, so with one flag set only rows of that
                // status reach the line-building code.
                if (emp.RegisStatus != "查询失败" && lose == true)
                {
                    continue;
                }

                if (emp.RegisStatus != "已经注册" && regedited == true)
                {
                    continue;
                }

                if (emp.RegisStatus != "未注册" && noregedited == true)
                {
                    continue;
                }

                string line = "";
                // Domain name and registration status are always written, whatever their columns'
                // visibility. Columns 2 to 8 are matched by position, so the grid must keep this
                // column order and have at least nine columns.
                line = line + emp.DomainName + "\t";

                line = line + emp.RegisStatus + "\t";
                if (table.Columns[2].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.DomainStatus + "\t";
                }
                if (table.Columns[3].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrationTime + "\t";
                }
                if (table.Columns[4].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.ExpirationTime + "\t";
                }
                if (table.Columns[5].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.SponsoringRegistrar + "\t";
                }
                if (table.Columns[6].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.Registrant + "\t";
                }
                if (table.Columns[7].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrantName + "\t";
                }
                if (table.Columns[8].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrantContactEmail + "\t";
                }
                // This strips the last tab. The line always holds at least the two fixed fields,
                // so it is never empty here.
                line = line.Substring(0, line.Length - 1) + Environment.NewLine;
                sw.Write(line);
            }

            // Closing the writer flushes the buffered stream before the file stream is closed.
            sw.Close();
            fs.Close();
        }




        /// <summary>
        /// Does the same as the six-argument version, but always walks table.Items, so the
        /// selection is ignored.
        /// </summary>
        private void DataGridToTsv(DataGrid table, string file, bool lose, bool regedited, bool noregedited)
        {
            string title = "";
            FileStream fs = new FileStream(file, System.IO.FileMode.Create);
            StreamWriter sw = new StreamWriter(new BufferedStream(fs), Encoding.Default);
            foreach (System.Windows.Controls.DataGridColumn col in table.Columns)
            {
                if (col.Visibility == System.Windows.Visibility.Visible)
                    title += col.Header.ToString() + "\t"; //栏位：自动跳格
            }
            title = title.Substring(0, title.Length - 1) + Environment.NewLine;
            sw.Write(title);//栏位：换行 
            foreach (var obj in table.Items)
            {
                WhoisMode emp = (WhoisMode)obj;
                if (emp.RegisStatus != "查询失败" && lose == true)
                {
                    continue;
                }

                if (emp.RegisStatus != "已经注册" && regedited == true)
                {
                    continue;
                }

                if (emp.RegisStatus != "未注册" && noregedited == true)
                {
                    continue;
                }

                string line = "";
                line = line + emp.DomainName + "\t";
                line = line + emp.RegisStatus + "\t";
                if (table.Columns[2].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.DomainStatus + "\t";
                }
                if (table.Columns[3].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrationTime + "\t";
                }
                if (table.Columns[4].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.ExpirationTime + "\t";
                }
                if (table.Columns[5].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.SponsoringRegistrar + "\t";
                }
                if (table.Columns[6].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.Registrant + "\t";
                }
                if (table.Columns[7].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrantName + "\t";
                }
                if (table.Columns[8].Visibility == System.Windows.Visibility.Visible)
                {
                    line = line + emp.RegistrantContactEmail + "\t";
                }
                line = line.Substring(0, line.Length - 1) + Environment.NewLine;
                sw.Write(line);
            }

            sw.Close();
            fs.Close();
        }
    }
}
