using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ValdeNo
{
    /// <summary>
    /// Builds the grid rows from a name list and records each name's position for later result
    /// updates.
    /// </summary>
    class DataSource
    {
        public static IDictionary<string, int> DomainKeyID = new Dictionary<string, int>();
        public static ObservableCollection<WhoisMode> items = new ObservableCollection<WhoisMode>();

        public ObservableCollection<WhoisMode> GetDataSource(System.Windows.Controls.ItemCollection OldList)
        {
            ObservableCollection<WhoisMode> source = new ObservableCollection<WhoisMode>();
            // Reset on every rebuild. Keys are lowercased, so later lookups must lowercase too.
            DomainKeyID = new Dictionary<string, int>();
            int p = 0;
            foreach (string item in OldList)
            {
                try
                {
                    // A repeated name makes Add throw before its row is added. The catch
                    // swallows it, so the name gets no second row and p is not advanced.
                    DomainKeyID.Add(item.ToLower(), p);
                    WhoisMode d = new WhoisMode();
                    d.DomainName = item;
                    source.Add(d);
                    p++;
                }
                catch (Exception) { }
            }
            return source;
        }
    }
}
