/*
 * Checks the start and stop lines KdsTopItemsPlugin logs to the captured console, and that Dish
 * values group by id alone.
 */
using System;
using System.Linq;
using Resto.Front.Api.MENA.KdsTopItemsPlugin;
using Xunit;

namespace Tests
{
    public class KdsTopItemsPluginTests
    {
        [Fact]
        public void Plugin_starts_and_logs_its_stop_on_dispose()
        {
            using (var host = new TestHost())
            {
                new KdsTopItemsPlugin().Dispose();

                Assert.Contains("[Info] Resto.Front.Api.MENA.KdsTopItemsPlugin started", host.Output);
                // EndsWith requires the stop line to be the last thing written, so nothing may be
                // logged after Dispose returns.
                Assert.EndsWith("[Info] Resto.Front.Api.MENA.KdsTopItemsPlugin stopped" + Environment.NewLine, host.Output);
            }
        }

        [Fact]
        public void Dishes_with_one_id_are_one_group_whatever_their_names()
        {
            var id = Guid.NewGuid();
            var dishes = new[] { new Dish(id, "Soup"), new Dish(id, "Soup of the day"), new Dish(Guid.NewGuid(), "Soup") };

            // GroupBy uses Dish's own equality. The two same-id dishes with different names form a
            // group of 2, the other id a group of 1, in first-seen order.
            Assert.Equal(new[] { 2, 1 }, dishes.GroupBy(d => d).Select(g => g.Count()));
        }
    }
}
