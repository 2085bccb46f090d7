/*
 * Holds an item's UID, optional name and expanded flag, and compares items by UID, and also by
 * name when this item has one. A successful comparison copies the other item's expanded state into
 * this item.
 */
using System;

namespace HealthCheck
{
    public class ExpandItem : IEquatable<ExpandItem>
    {
        public string m_strName;
        public bool m_bExpanded;
        /// <summary>
        /// Defaults to Guid.Empty, but both constructors overwrite it.
        /// </summary>
        public Guid m_nUID = Guid.Empty;

        public ExpandItem(Guid uid, bool bExpanded)
        {
            m_nUID = uid;
            m_bExpanded = bExpanded;
        }

        public ExpandItem(Guid uid, string name, bool bExpanded)
        {
            m_strName = name;
            m_nUID = uid;
            m_bExpanded = bExpanded;
        }

        //判断是否已经相等
        public bool Equals(ExpandItem other)
        {
            if (m_nUID == other.m_nUID)
            {
                // A null name here matches any name on the other item, so the UID alone decides.
                if (m_strName != null)
                    if (m_strName == other.m_strName)
                    {
                        m_strName = other.m_strName;
                        m_bExpanded = other.m_bExpanded;
                        return true;
                    }
                    else
                        return false;
                else
                {
                    m_bExpanded = other.m_bExpanded;
                    return true;
                }

            }
            else
                return false;
        }
    }
}
