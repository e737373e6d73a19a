/*
 * Exports company data to files the user picks. Each entry point asks for a target path with a
 * save dialog, runs the write through DataAPI inside a progress dialog's async call, then reads
 * DataAPI.saveFilePaths for the files produced. The user export writes Excel when Excel is
 * registered and CSV otherwise, and it falls back to CSV if the Excel write throws. Callers reach
 * the class through its single static instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BasicWidget;
using Data;
using Utility;

namespace Views
{
    internal class FileAPI
    {
        /// <summary>
        /// Row limit passed to DataAPI's save calls, in the same argument position where
        /// saveAllCompanyInfoToCSV passes its divThreshold.
        /// </summary>
        private const int kMaxRowAnFile = 50000;

        public static FileAPI instance { 
            get; private set;
        }

        public bool canSaveAsXls {
            get{
                // Excel counts as available only when its COM ProgID is registered; an
                // unregistered ProgID gives null here. Mono has no COM and throws instead, which
                // counts as Excel being absent, so the export takes the CSV branch.
                Type type;
                try { type = Type.GetTypeFromProgID("Excel.Application"); }
                catch (NotImplementedException) { type = null; }
                return type != null;
            }
        }

        static FileAPI()
        {
            instance = new FileAPI();
            m_prgDlg = new ProgressDialog();
        }
        private FileAPI()
        {
        }


        /// <summary>
        /// The format is chosen on every call, so a machine without Excel never sees the xls
        /// dialog.
        /// </summary>
        public void saveCompanyInfosAsUserFile(List<CompanyInfo> infos) {
			if( canSaveAsXls ){
				saveCompanyInfosToXlsAsUserFile (infos);
			} else {
				saveCompanyInfosToCsvAsUserFile (infos);
			}
        }

        private void saveCompanyInfosToXlsAsUserFile( List<CompanyInfo> infos )
        {
            var dlg = new SaveFileDialog();
            dlg.FileName = "Urizoデータリスト_"+DateTime.Now.ToString("yyyyMMdd_HHmm");
            dlg.DefaultExt = "xls";
            dlg.Filter = "Excelファイル (*.xls)|*.xls";
            // Cancelling the dialog ends the export before any file is written or opened.
            if (DialogResult.OK != dlg.ShowDialog() ){
                return;
            }

            var progress = ProgressDialog.instance;
            progress.setMessage("保存中");
            progress.showAsyncNonGuiThread(() => { 
                try{
                    DataAPI.instance.saveCompanyInfosToXls(dlg.FileName, infos, progress, kMaxRowAnFile);
                } catch( Exception ex ){
                    foreach( var fpath in DataAPI.instance.saveFilePaths ){
                        if( File.Exists(fpath) )File.Delete(fpath);
                    }
                    DataAPI.instance.sendReport( ReportLevel.Error, ReportType.DataOutput, "エクセル出力で例外: "+ex.Message+":"+ ex.StackTrace, false );
                    // Only a trailing xls is replaced, so a chosen path such as out.xls becomes
                    // out.csv.
                    var csvFpath = System.Text.RegularExpressions.Regex.Replace(dlg.FileName, "xls$", "csv");
                    DataAPI.instance.saveCompanyInfosToCSV(csvFpath, infos, progress, kMaxRowAnFile);
                }
            }, true, true);
            // Each path DataAPI recorded for this save is opened with its associated program.
            // ToArray copies the list before the loop runs.
            var files = DataAPI.instance.saveFilePaths;
            foreach( var path in files.ToArray() ){
                System.Diagnostics.Process.Start(path);
            }
        }

        private void saveCompanyInfosToCsvAsUserFile( List<CompanyInfo> infos )
        {
            var dlg = new SaveFileDialog();
            dlg.FileName = "Urizoデータリスト_"+DateTime.Now.ToString("yyyyMMdd_HHmm");
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSVファイル (*.csv)|*.csv";
            if (DialogResult.OK != dlg.ShowDialog() ){
                return;
            }

            var progress = ProgressDialog.instance;
            progress.setMessage("保存中");
            progress.showAsyncNonGuiThread(() => { 
                DataAPI.instance.saveCompanyInfosToCSV(dlg.FileName, infos, progress, kMaxRowAnFile);
            }, true, true);
            var files = DataAPI.instance.saveFilePaths;
            foreach( var path in files.ToArray() ){
                System.Diagnostics.Process.Start(path);
            }
        }

        private static ProgressDialog m_prgDlg;
        /// <summary>
        /// Writes every loaded company to CSV using the shared dialog built in the static
        /// constructor. It returns the recorded output paths, or an empty array when the user
        /// cancels.
        /// </summary>
        public string[] saveAllCompanyInfoToCSV(int divThreshold) 
        {
            var dlg = new SaveFileDialog();
            dlg.FileName = "Urizoデータリスト_all_"+DateTime.Now.ToString("yyyyMMdd_HHmm");
            dlg.DefaultExt = "csv";
            dlg.Filter = "CSVファイル (*.csv)|*.csv";
            if (DialogResult.OK != dlg.ShowDialog() ){
                return new string[0];
            }

            m_prgDlg.showAsyncNonGuiThread(() => { 
                DataAPI.instance.saveCompanyInfosToCSV(dlg.FileName, Data.MainData.instance.companyInfos, m_prgDlg, divThreshold);
            }, true, true);
            return DataAPI.instance.saveFilePaths.ToArray();
        } 
    }


}
