/*
 * Turns service objects into rows for the list adapters. Each constructor sets FirstRow, and
 * usually SecondRow, as display text. It keeps the source object in DataObject so a tapped row can
 * hand it back, and some set GroupName and GroupId for the grouped adapter. Some titles depend on
 * the global one-time-tasks flag and report counts, so the same object can get a different title.
 */
using System;
using System.Linq;

namespace SolmeVo.Helper.DataTable
{
    public class TableData
    {
        public TableData()
        {
        }

        public TableData(MobileService.Interface.CheckList.CheckList checkList)
        {
            string rowTitle = checkList.Name;
            // With one-time tasks on, the title gets the report count for this list at the current
            // location; a total of 3 turns "Name" into "Name [3]". A missing location, a missing
            // list or a zero total leaves the plain name.
            if (AppContext.ActivityHelper.OneTimeTasks)
            {
                var location = AppContext.Data.Instance.ReportNumbers.ReportLocations.FirstOrDefault(x => x.LocationId == AppContext.ActivityHelper.LocationId);
                if (location != null)
                {
                    var reportList = location.ReportLists.FirstOrDefault(x => x.ListId == checkList.Id);
                    if (reportList != null && reportList.Total > 0)
                        rowTitle = rowTitle + " [" + reportList.Total + "]";
                }

                FirstRow = rowTitle;
            }
            else
            {
                FirstRow = checkList.Name;
            }
            // Formatting through {0} turns a null description into an empty string.
            SecondRow = string.Format("{0}", checkList.Description);
            DataObject = checkList;
        }

        public TableData(MobileService.Interface.Check.ReportCheck check)
        {
            FirstRow = check.Description;
            // A check with an input date shows that date in short form, followed by the nickname
            // in brackets. A check without one gets a fixed text.
            if (check.InputDate != null)
                SecondRow = string.Format("Uitgevoerd op {0} ({1})", check.InputDate.Value.ToShortDateString(), check.NickName);
            else
                SecondRow = "Niet uitgevoerd";
            DataObject = check;
            GroupName = check.CheckListName;
        }
        public TableData(MobileService.Interface.ListItemSev.ListItemSev listItemSev)
        {
            // Sequence number 4 with description "Pump" gives "4. Pump". SecondRow shows Ja or Nee
            // for IsActive, then the end date and the frequency.
            FirstRow = string.Format("{0}. {1}", listItemSev.SequenceNumber, listItemSev.Description);
            SecondRow = string.Format("Actief: {0}, Voor: {1}, Periode: {2}", listItemSev.IsActive ? "Ja" : "Nee", listItemSev.EndDate.ToShortDateString(), listItemSev.Frequency);
            DataObject = listItemSev;
            GroupName = listItemSev.CheckListName;
            GroupId = listItemSev.CheckListId;
        }

        public TableData(MobileService.Interface.Check.ListItemSev listItemSev)
        {
            FirstRow = listItemSev.Description;
            // Every row of this kind gets the same constant group name, so all of them fall into
            // one group of the expandable list.
            GroupName = "test";
            DataObject = listItemSev;
        }


        public TableData(MobileService.Interface.Check.Check check)
        {
            // The " [1]" marker is added only for one-time checks while the one-time-tasks flag is
            // off. A null EndInterval prints the short form of the default DateTime.
            FirstRow = string.Format("{0}. {1}", check.SequenceNumber, check.Description  + ((check.IsOneTime && !AppContext.ActivityHelper.OneTimeTasks ) ? " [1]" : "") );
            SecondRow = string.Format("Voor: {0}", check.EndInterval.GetValueOrDefault().ToShortDateString());
            DataObject = check;
            GroupName = check.CheckListName;
            GroupId = check.Id;
        }

        public TableData(MobileService.Interface.Check.ListItem check)
        {
            FirstRow = check.Description;
            DataObject = check;
            GroupName = check.Description;
            GroupId = check.Id;
        }

        public TableData(MobileService.Interface.NewsItem.NewsItem newsItem)
        {
            FirstRow = newsItem.Title;
            SecondRow = newsItem.Message;
            DataObject = newsItem;
        }

        public TableData(MobileService.Interface.DefaultList.DefaultList defaultlist)
        {
            FirstRow = defaultlist.Name;
            SecondRow = defaultlist.Description;
            DataObject = defaultlist;
        }

        public TableData(MobileService.Interface.Location.Location location)
        {
            var total = 0;
            if (AppContext.ActivityHelper.OneTimeTasks)
            {
                // Total stays 0 unless one-time tasks are on and a report location with this Id
                // exists. The " [n]" suffix below appears only when that total is above 0.
                if (AppContext.Data.Instance.ReportNumbers.ReportLocations.FirstOrDefault(x => x.LocationId == location.Id) != null)
                {
                    total = AppContext.Data.Instance.ReportNumbers.ReportLocations.FirstOrDefault(x => x.LocationId == location.Id).Total;
                }
            }

            FirstRow = location.Name + (AppContext.ActivityHelper.OneTimeTasks && total > 0 ? " [" + total + "]" : "");
            SecondRow = string.Empty;
            DataObject = location;
        }

        public TableData(MobileService.Interface.Location.Person person)
        {
            FirstRow = person.FullName;
            SecondRow = person.EmailAddress;
            // GroupName on Person has no DataMember attribute, so a Person read through the data
            // contract arrives without it.
            GroupName = person.GroupName;
            DataObject = person;
        }

        public string FirstRow { get; set; }

        public string SecondRow { get; set; }

        public object DataObject { get; set; }

        public string GroupName { get; set; }

        public int GroupId { get; set; }
    }
}
