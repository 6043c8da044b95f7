using System;
using System.Collections.Generic;

namespace SolmeVo.Helper.DataTable
{
	/// <summary>
	/// Data for one table row; setting most display values raises Updated so any bound cell can
	/// refresh.
	/// </summary>
	public class BasicTableViewItem
	{
        public enum BasicTableCellType
        {
            Label,
            LabelSingle,
            LabelSingleLarge,
            Text,
            TextWide,
            TextLarge,
            Switch,
            Date,
            Dropdown,
            DropdownWide,
            UrlButton
        }

        /// <summary>
        /// Raised after Header, Name, Value, Hint, Bool, Date or Options is set, even when the
        /// value is unchanged.
        /// </summary>
        public delegate void UpdatedHandler();

        // The value displayed as header next to an input button
        private string _header;
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                _header = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // The value displayed as text on an input button
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // The variable value
        private String _value;
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // The value displayed as hint on an input text box
        private string _hint;
        public string Hint
        {
            get
            {
                return _hint;
            }
            set
            {
                _hint = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // Type of this item
        public BasicTableCellType Type { get; set; }

	    // The variable value (Stored as bool)
        private bool? _bool;
        public bool? Bool
        {
            get
            {
                return _bool;
            }
            set
            {
                _bool = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // The variable value (Stored as date)
        private DateTime? _date;
        public DateTime? Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // Options when creating a text cell (Text box, dropdown)
        private List<string> _options;
        public List<string> Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
                if (Updated != null)
                {
                    Updated();
                }
            }
        }

        // Password (When Text Cell)
        public bool IsPassword { get; set; }

        // Allow Auto correct? (When Text Cell)
        public bool AllowAutoCorrect { get; set; }

        // Max Lenght (When Text cell)
        public int? MaxLength { get; set; }

        // The height of this item
        public float RowHeight
        {
            get
            {
                switch (Type)
                {
                    case BasicTableCellType.LabelSingleLarge:
                        return 2;
                    case BasicTableCellType.TextLarge:
                        return 1;
                    default:
                        return 20;
                }
            }
        }

        // first item?
        public bool FirstItem { get; set;  }

        // Last item?
        public bool LastItem { get; set; }

        public event UpdatedHandler Updated;
	}
}
