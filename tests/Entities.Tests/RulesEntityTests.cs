using System;
using System.Collections.Generic;
using DalvoZa.Business.Entity.BI;
using DalvoZa.Common;
using Xunit;

namespace Entities.Tests
{
    public class RulesEntityTests
    {
        private static RuleFiltersEntity Filter(RuleFilterType field, RuleCompareOperator op, RuleJoinOperator join, params string[] values)
        {
            List<RuleFilterValuesEntity> filterValues = new List<RuleFilterValuesEntity>();
            foreach (string value in values)
                filterValues.Add(new RuleFilterValuesEntity(Guid.NewGuid(), Guid.Empty, value, false));
            return new RuleFiltersEntity(Guid.NewGuid(), Guid.Empty, field, op, join, 0, false, filterValues);
        }

        private static RulesEntity Rule(params RuleFiltersEntity[] filters)
        {
            return new RulesEntity(Guid.NewGuid(), "rule", 1, default(RuleType), null, DateTime.UtcNow, DateTime.UtcNow, true, null, new List<RuleFiltersEntity>(filters));
        }

        [Fact]
        public void SeveralConditionsGiveOneWhereExpressionWithParameters()
        {
            RulesEntity rule = Rule(
                Filter(RuleFilterType.Device, RuleCompareOperator.EqualsTo, RuleJoinOperator.AND, "Queue1", "Queue2"),
                Filter(RuleFilterType.Page, RuleCompareOperator.GreaterThan, RuleJoinOperator.OR, "10"),
                Filter(RuleFilterType.SheetSize, RuleCompareOperator.GreaterThanEqualsTo, RuleJoinOperator.AND, "8.5x11"));

            Assert.Equal("(DeviceName == @0 OR DeviceName == @1)"
                + " AND (ActivityEntity.PrintActivity.Copies * ActivityEntity.PrintActivity.Originals) > @2"
                + " OR (ActivityEntity.PrintActivity.Width >= @3 AND ActivityEntity.PrintActivity.Length >= @4)",
                rule.LinqWhereExpression);
            Assert.Equal(new object[] { "Queue1", "Queue2", 10, 2159f, 2794f }, rule.LinqParameters);
        }

        [Fact]
        public void NotEqualValuesAreAndedAndTextOperatorsBecomeMethodCalls()
        {
            RulesEntity rule = Rule(
                Filter(RuleFilterType.JobName, RuleCompareOperator.DoesNotContain, RuleJoinOperator.OR, "secret"),
                Filter(RuleFilterType.Machine, RuleCompareOperator.NotEqualsTo, RuleJoinOperator.AND, "PC1", "PC2"),
                Filter(RuleFilterType.UserExtension, RuleCompareOperator.StartsWith, RuleJoinOperator.AND, "12"));

            Assert.Equal("!ActivityEntity.JobName.Contains(@0)"
                + " OR (ActivityEntity.MachineName != @1 AND ActivityEntity.MachineName != @2)"
                + " AND UserExt.StartsWith(@3)",
                rule.LinqWhereExpression);
        }

        [Fact]
        public void FiltersThatCannotBeMappedAreDroppedAndTheRestStillJoin()
        {
            RulesEntity rule = Rule(
                Filter(RuleFilterType.User, RuleCompareOperator.EqualsTo, RuleJoinOperator.OR, "anna"),
                Filter(RuleFilterType.Copies, RuleCompareOperator.Empty, RuleJoinOperator.AND, "1"),
                Filter(RuleFilterType.Copies, RuleCompareOperator.LessThan, RuleJoinOperator.AND),
                Filter(RuleFilterType.ColorPage, RuleCompareOperator.LessThanEqualsTo, RuleJoinOperator.AND, "5"),
                Filter(RuleFilterType.ServiceType, RuleCompareOperator.EqualsTo, RuleJoinOperator.AND, "2"));

            Assert.Equal("ActivityEntity.PrintActivity.TotalColorPages <= @0 AND ActivityEntity.ServiceType == @1", rule.LinqWhereExpression);
            Assert.Equal(new object[] { 5, ServiceType.Copy }, rule.LinqParameters);
        }

        [Fact]
        public void NotEqualSheetSizeMatchesEitherSideAndGroupValuesAreGuids()
        {
            Guid group = Guid.NewGuid();
            RulesEntity rule = Rule(
                Filter(RuleFilterType.SheetSize, RuleCompareOperator.NotEqualsTo, RuleJoinOperator.AND, "8.5x11"),
                Filter(RuleFilterType.UserGroup, RuleCompareOperator.EqualsTo, RuleJoinOperator.AND, group.ToString()));

            Assert.Equal("(ActivityEntity.PrintActivity.Width != @0 OR ActivityEntity.PrintActivity.Length != @1)"
                + " AND ActivityEntity.UserInfo.Groups.GroupID == @2",
                rule.LinqWhereExpression);
            Assert.Equal(new object[] { 2159f, 2794f, group }, rule.LinqParameters);
        }

        [Fact]
        public void ANotificationKeepsTheRoutingListItIsGiven()
        {
            string routingList = new PrintRuleNotificationsEntity { RoutingItems = new List<RuleRoutingItemsEntity> { new RuleRoutingItemsEntity { EquipmentName = "Lobby" } } }.Redirection_List;

            PrintRuleNotificationsEntity notification = new PrintRuleNotificationsEntity(Guid.NewGuid(), Guid.NewGuid(), "pc1", "9100", Guid.NewGuid(), 0, 2, "Reroute?", routingList);

            Assert.Equal("Lobby", Assert.Single(notification.RoutingItems).EquipmentName);
        }
    }
}
