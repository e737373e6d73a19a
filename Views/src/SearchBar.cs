/*
 * One row of a search condition: a logic-type combo, a property combo, a keyword box and a
 * compare-type combo. Each enum choice is exposed as a typed property that reads and writes the
 * combo box's SelectedItem.
 */
using System;
using System.Windows.Forms;
using CommonTypes;
using Utility;
namespace Views
{
    partial class SearchBar : UserControl
    {

        public SearchableProperty targetProperty
        {
            get
            {
                // The cast works because the combo's items are the boxed enum values bound in the
                // constructor.
                return (SearchableProperty)cmbTragetProperty.SelectedItem;
            }
            set
            {
                cmbTragetProperty.SelectedItem = value;
            }
        }

        public CompareType compareType
        {
            get
            {
                return (CompareType)cmbCompareType.SelectedItem;
            }
            set
            {
                cmbCompareType.SelectedItem = value;
            }
        }

        public LogicType logicType
        {
            get
            {
                return (LogicType)cmbLogicType.SelectedItem;
            }
            set
            {
                cmbLogicType.SelectedItem = value;
            }
        }

        public String keyword
        {
            get
            {
                return txtKeyword.Text;
            }
            set
            {
                // Stored as typed, with no trimming or checks.
                txtKeyword.Text = value;
            }
        }

        /// <summary>
        /// Each combo is bound to all the values of its enum and set to the first one, so every
        /// getter has a selection to cast from the start.
        /// </summary>
        public SearchBar()
        {
            InitializeComponent();
            cmbTragetProperty.DataSource = Enum.GetValues(typeof(SearchableProperty));
            cmbCompareType.DataSource = Enum.GetValues(typeof(CompareType));
            cmbLogicType.DataSource = Enum.GetValues(typeof(LogicType));
            cmbTragetProperty.SelectedIndex = 0;
            cmbCompareType.SelectedIndex = 0;
            cmbLogicType.SelectedIndex = 0;
        }
        /// <summary>
        /// Only the logic combo is enabled or disabled. logicType still returns its selected value
        /// while it is disabled.
        /// </summary>
        public void setLogicEnable(bool enable)
        {
            cmbLogicType.Enabled = enable;
        }
    }
}
