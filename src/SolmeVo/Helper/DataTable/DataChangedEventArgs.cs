/*
 * Carries a change notice for one named item. Each constructor sets Name and one of Value, Bool or
 * Date; the other two keep their type defaults. The listener must therefore know which kind of
 * item sent the notice.
 */
using System;

namespace SolmeVo.Helper.DataTable
{
    public class DataChangedEventArgs : EventArgs
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool Bool { get; set; }
        public DateTime Date { get; set; }

        public DataChangedEventArgs(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public DataChangedEventArgs(string name, bool value)
        {
            Name = name;
            Bool = value;
        }

        public DataChangedEventArgs(string name, DateTime value)
        {
            Name = name;
            Date = value;
        }
    }
}
