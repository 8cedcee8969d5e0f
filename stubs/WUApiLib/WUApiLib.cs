// Stand-in for the Windows Update Agent's COM library (WUApiLib), part of the Windows host.
// Only the members SecureLockdown calls. It lists as installed the update titles found, one a
// line, in the file named by the environment variable WUAPI_INSTALLED_UPDATES (none when unset).
using System;
using System.Collections.Generic;
using System.IO;

namespace WUApiLib
{
    public interface IUpdate
    {
        string Title { get; }
    }

    public interface ISearchResult
    {
        List<IUpdate> Updates { get; }
    }

    public interface IUpdateSearcher
    {
        bool Online { get; set; }
        ISearchResult Search(string criteria);
    }

    public class UpdateSession
    {
        public IUpdateSearcher CreateUpdateSearcher()
        {
            return new UpdateSearcher();
        }

        private class Update : IUpdate
        {
            public string Title { get; set; }
        }

        private class SearchResult : ISearchResult
        {
            private List<IUpdate> _Updates = new List<IUpdate>();

            public List<IUpdate> Updates
            {
                get { return _Updates; }
            }
        }

        private class UpdateSearcher : IUpdateSearcher
        {
            public bool Online { get; set; }

            // The criteria are not parsed: the file lists installed, visible updates only.
            public ISearchResult Search(string criteria)
            {
                SearchResult result = new SearchResult();
                string file = Environment.GetEnvironmentVariable("WUAPI_INSTALLED_UPDATES");
                if (!String.IsNullOrEmpty(file))
                {
                    foreach (string title in File.ReadAllLines(file))
                    {
                        if (title.Trim().Length > 0)
                            result.Updates.Add(new Update { Title = title.Trim() });
                    }
                }
                return result;
            }
        }
    }
}
