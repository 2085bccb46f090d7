// Stand-in for Aga.Controls' ITreeModel, written from HealthCheckInformationModel, which implements it.
using System.Collections;

namespace Aga.Controls.Tree
{
    public interface ITreeModel
    {
        /// <summary>The children of parent; parent null gives the top-level items.</summary>
        IEnumerable GetChildren(object parent);

        bool HasChildren(object parent);
    }
}
