/*
 * Each test searches a stored list with List.Contains, checking which ExpandItem counts as equal
 * and that a match takes over the searched item's expand state.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace HealthCheck.Tests
{
    /// <summary>
    /// The expand state that MainWindow keeps across refreshes (ExpandStat, RaidExpandStat).
    /// </summary>
    public class ExpandItemTests
    {
        [Fact]
        public void Contains_finds_the_stored_uid_and_gives_it_the_new_state()
        {
            Guid uid = Guid.NewGuid();
            ExpandItem stored = new ExpandItem(uid, true);
            List<ExpandItem> expandStat = new List<ExpandItem> { stored };

            bool bFound = expandStat.Contains(new ExpandItem(uid, false));
            bool bOtherFound = expandStat.Contains(new ExpandItem(Guid.NewGuid(), false));

            Assert.True(bFound);
            // The equality check copied false into the stored item, so the lookup also records the
            // new state.
            Assert.False(stored.m_bExpanded);
            Assert.False(bOtherFound);
        }

        [Fact]
        public void With_names_another_name_of_the_same_uid_is_another_item()
        {
            Guid uid = Guid.NewGuid();
            List<ExpandItem> raidExpandStat = new List<ExpandItem> { new ExpandItem(uid, "RAID Controller", true) };

            // Here the same uid with another name is no match, so rows sharing a uid keep separate
            // states.
            bool bOtherNameFound = raidExpandStat.Contains(new ExpandItem(uid, "Disk Group", true));
            bool bFound = raidExpandStat.Contains(new ExpandItem(uid, "RAID Controller", false));

            Assert.False(bOtherNameFound);
            Assert.True(bFound);
            Assert.False(raidExpandStat[0].m_bExpanded);
        }
    }
}
