using System;
using System.Data;
using System.Windows.Forms;
using CommonTypes;

public partial class SearchBar : UserControl
{
    public SearchBar()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Hides the And/Or selector and its label, for a bar with no preceding condition. The host
    /// then fixes that bar's logic type itself.
    /// </summary>
    public void setLogicEnable(bool enabled)
    {
        label4.Visible = enabled;
        comboBox1.Visible = enabled;
    }

    /// <summary>
    /// 起動時にUIを初期化する
    /// </summary>
    private void SearchBar_Load(object sender, EventArgs e)
    {
        //絞り込み対象プロパティのコンボボックスを初期化
        DataTable tableTarget = new DataTable();
        tableTarget.Columns.Add("name");
        tableTarget.Columns.Add("value", typeof(SearchableProperty));
        // Rows follow Enum.GetValues order, so the drop-down order follows the enum values.
        foreach (SearchableProperty property in Enum.GetValues(typeof(SearchableProperty)))
        {
            string value;
            switch (property)
            {
                case SearchableProperty.companyName: value = "会社名"; break;
                case SearchableProperty.salesContent: value = "事業内容"; break;
                case SearchableProperty.settingUpDate: value = "設立年月日"; break;
                case SearchableProperty.companyAddress: value = "会社住所"; break;
                case SearchableProperty.companyPhone: value = "会社電話"; break;
                case SearchableProperty.representative: value = "代表者名"; break;
                case SearchableProperty.fax: value = "FAX"; break;
                case SearchableProperty.capital: value = "資本金"; break;
                case SearchableProperty.category: value = "業種"; break;
				// Every enum member needs a label here, or loading the control throws.
				default: throw new System.NotImplementedException();
            };
            tableTarget.Rows.Add(value, property);
        }

        this.comboBox3.DataSource = tableTarget;
        this.comboBox3.DisplayMember = "name";
        this.comboBox3.ValueMember = "value";

        //検索方法コンボボックスを初期化
        DataTable tableType = new DataTable();
        tableType.Columns.Add("name");
        tableType.Columns.Add("value", typeof(CompareType));
        foreach (CompareType type in Enum.GetValues(typeof(CompareType)))
        {
            string value;
            switch (type)
            {
                case CompareType.contains: value = "と一致"; break;
                case CompareType.notContains: value = "を含まない"; break;
                case CompareType.Equeal: value = "に等しい"; break;
				default: throw new System.NotImplementedException();
            };
            tableType.Rows.Add(value, type);
        }

        this.comboBox2.DataSource = tableType;
        this.comboBox2.DisplayMember = "name";
        this.comboBox2.ValueMember = "value";

        // Selecting the first row lets compareType be read before the user picks anything.
        comboBox2.SelectedIndex = 0;

        //条件コンボボックスを初期化
        DataTable tableLogic = new DataTable();
        tableLogic.Columns.Add("name");
        tableLogic.Columns.Add("value", typeof(LogicType));
        foreach (LogicType logic in Enum.GetValues(typeof(LogicType)))
        {
            string value;
            switch (logic)
            {
                case LogicType.and: value = "And"; break;
                case LogicType.or: value = "Or"; break;
				default: throw new System.NotImplementedException();
            };
            tableLogic.Rows.Add(value, logic);
        }

        this.comboBox1.DataSource = tableLogic;
        this.comboBox1.DisplayMember = "name";
        this.comboBox1.ValueMember = "value";
        this.comboBox1.SelectedIndex = 0;
    }

    /// <summary>
    /// テキストボックスに入力されているキーワードを返す
    /// </summary>
    public string keyword
    {
        // The raw text is returned untrimmed. In the detailed search an empty keyword makes this
        // bar's step a no-op.
        get { return textBox1.Text; }
        set { textBox1.Text = value; }
    }

    /// <summary>
    /// 指定された条件の一致を求める方法
    /// </summary>
    public CompareType compareType
    {
        // Valid only after SearchBar_Load has bound the combo. Before that SelectedValue is null
        // and the cast throws.
        get { return (CompareType) comboBox2.SelectedValue; }
        set { comboBox2.SelectedValue = value; }
    }

	/// <summary>
    /// 前の条件とandで繋ぐかorで繋ぐか
    /// </summary>
    public LogicType logicType
    {
        get { return (LogicType)comboBox1.SelectedValue; }
        set { comboBox1.SelectedValue = value; }
    }

    /// <summary>
    /// テキストを検索する際に指定された条件を比較するパラメータ名
    /// </summary>
    public SearchableProperty targetProperty
    {
        get { return (SearchableProperty) comboBox3.SelectedValue; }
        set { this.comboBox3.SelectedValue = value; }
    }
}
