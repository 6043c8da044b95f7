/*
 * Named group that BasicTableForm.GetView shows as a header followed by its item rows. Items
 * starts out as an empty list and can be replaced as a whole.
 */
using System.Collections.Generic;

namespace SolmeVo.Helper.DataTable
{
    public class BasicTableViewItemGroup
    {
        protected List<BasicTableViewItem> _items = new List<BasicTableViewItem>();

        public string Name { get; set; }

        public List<BasicTableViewItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }
    }
}
