/*
 * Shows the collection history held in DataAPI.instance as a five-column list in the designer's
 * column order: time, site display name, request expression, fetched count and new count. The
 * constructor only builds the controls, so updateView has to be called to fill or refresh the
 * list.
 */
using System;
using System.Windows.Forms;
using Data;
using Utility;

namespace Views
{
    public partial class DataGetResultDialog : Form
    {
        public DataGetResultDialog()
        {
            InitializeComponent();
        }

        public void updateView()
        {
            // Clearing first makes every call a full rebuild rather than an append.
            listView1.Items.Clear();
            foreach(DataGetResult getResult in DataAPI.instance.dataGetResultCollection.dataGetResults)
            {
                if (getResult == null) continue;
                string[] items = new string[5];
                try
                {
                    items[0] = getResult.time.ToString();
                    items[1] = EnumUtl.getDisplayName(getResult.site);
                    items[2] = getResult.requestExpression;
                    items[3] = getResult.getDataNum.ToString();
                    items[4] = getResult.newDataNum.ToString();
                }
                catch (Exception ex)
                {
                    DataAPI.instance.reportSender.sendReport(DataAPI.instance.userName, DataAPI.instance.userPass, ReportLevel.Fatal, "DataGetResultDialog:" + ex.Message + " " + ex.StackTrace, false);
                }
                // Runs even after a caught failure, so a row can show empty cells from the failing
                // column onward.
                listView1.Items.Add(
                    new ListViewItem(items)
                );
            }
        }
    }
}
