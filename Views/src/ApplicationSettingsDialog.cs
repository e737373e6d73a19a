namespace Views
{
	using System;
	using System.Windows.Forms;

	using Data;
	using CommonTypes;
	using Utility;

	//----------------------------------------------------------------
	// Class
	//----------------------------------------------------------------
	/// <summary>
	/// アプリケーション設定ダイアログ.
	/// Edits the given settings: the per-site limit numbers of the visible sites and the FAX and
	/// mail options. OK writes the values back; Cancel or closing leaves the settings untouched.
	/// </summary>
	public partial class ApplicationSettingsDialog : Form
	{
		ApplicationSettings	m_settings;

		public ApplicationSettingsDialog(ApplicationSettings settings)
		{
			InitializeComponent();

			m_settings	= settings;

			// サイトごとの上限数
			foreach (SourceWebSite site in DataAPI.visibleSites) {
				int	index	= dgvLimits.Rows.Add(EnumUtl.getDisplayName(site), m_settings.getSettingLimitNum(site));
				dgvLimits.Rows[index].Tag	= site;
			}

			// オプション. An option that has not been bought is bought from the check box of a
			// DataGetterPanel (it opens the purchase dialog), so here it can only be read.
			chbxOptionFax.Checked	= m_settings.enableOptionFax;
			chbxOptionMail.Checked	= m_settings.enableOptionMail;
			chbxOptionFax.Enabled	= DataAPI.instance.activationValues.availableOptionFax;
			chbxOptionMail.Enabled	= DataAPI.instance.activationValues.availableOptionMail;
		}

		//----------------------------------------------------------------
		// 独自定義メソッド
		//----------------------------------------------------------------
		private void btnOK_Click(object sender, EventArgs e)
		{
			// A cell still being edited is committed first; if its text is not a number the
			// cell keeps its previous value.
			dgvLimits.EndEdit();

			foreach (DataGridViewRow row in dgvLimits.Rows) {
				// An emptied cell holds no number and leaves that site's limit as it was.
				if (!(row.Cells[clmLimit.Index].Value is int)) { continue; }
				m_settings.setLimitNum((SourceWebSite)row.Tag, (int)row.Cells[clmLimit.Index].Value);
			}
			m_settings.enableOptionFax	= chbxOptionFax.Checked;
			m_settings.enableOptionMail	= chbxOptionMail.Checked;

			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void dgvLimits_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			MessageBox.Show("上限数は数値で入力してください。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			e.Cancel	= true;
		}
	}
}
