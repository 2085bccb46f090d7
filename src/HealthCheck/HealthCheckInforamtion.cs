/*
 * Holds one node of a tree of health-check data: each node carries loosely typed status fields and
 * an observable list of child nodes, and gets a sequential Id when it is constructed.
 */
using System;
using System.Collections.ObjectModel;

namespace HealthCheck
{
    public class HealthCheckInforamtion
    {
        public ObservableCollection<HealthCheckInforamtion> Children { get { return _children; } set { _children = value; } }

        public int Id { get; set; }
        private ObservableCollection<HealthCheckInforamtion> _children = new ObservableCollection<HealthCheckInforamtion>();

        /// <summary>
        /// Shared by all instances: the first node built gets Id 1, the next Id 2, and so on.
        /// </summary>
        private static int _i = 0;

        public HealthCheckInforamtion()
        {
            Id = ++_i;
        }

        public String Name { get; set; }

        /// <summary>
        /// Returns Name, which is null until it is set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public object Kind { get; set; }
        public object Data { get; set; }
        public object Status { get; set; }
        public object Memory { get; set; }
        public object BPS { get; set; }
        public object CPU { get; set; }
        public object HDD { get; set; }
        public object HDDPercent { get; set; }
        public object HDDMByte { get; set; }

        public Object SLOTNUM { get; set; }
        public Object TotalAvailable { get; set; }
        public Object UID { get; set; }
        public bool Checked { get; set; }
        
    }

}
