/*
 * Tests rule evaluation over condition trees. A Rule evaluates its expression and passes the
 * outcome to the element's ShowOrHide or EnableOrDisable. A leaf tests its own Condition, while a
 * combined node joins two child expressions with And or Or.
 */
using System.Collections.Generic;
using Xunit;
using ZendaLio.Portable.Conditional;
using ZendaLio.Portable.Models;

namespace ZendaLio.Tests
{
    public class ConditionalRuleTests
    {
        /// <summary>
        /// Records the last call a rule makes; a field left null shows that the rule never called
        /// that method.
        /// </summary>
        private class Element : IRuleableViewModel
        {
            public IList<Rule> Rules { get; set; }
            public bool ShouldParticipateInPost { get; set; }
            public bool? Shown;
            public bool? Enabled;
            public void ShowOrHide(bool mustShow) => Shown = mustShow;
            public void EnableOrDisable(bool mustEnable) => Enabled = mustEnable;
        }

        /// <summary>
        /// Builds a leaf whose accessor always returns current, so its outcome stays fixed for the
        /// whole test.
        /// </summary>
        private static ConditionalExpression Leaf(string current, ConditionType type, string value) =>
            new ConditionalExpression { Condition = new Condition { ValueAccessor = () => current, ConditionType = type, Value = value } };

        [Fact]
        public void ShowRuleFollowsAnAndOfItsConditions()
        {
            // The accessor below captures this local, so setting it to "no" later makes the next
            // Evaluate compare "no" with "yes".
            var answer = "yes";
            var rule = new Rule
            {
                RuleType = RuleType.Show,
                Expression = new ConditionalExpression
                {
                    Combinator = Combinator.And,
                    Expression1 = new ConditionalExpression { Condition = new Condition { ValueAccessor = () => answer, ConditionType = ConditionType.Equal, Value = "yes" } },
                    Expression2 = Leaf("a", ConditionType.NotEqual, "b"),
                },
            };
            var element = new Element();

            rule.Evaluate(element);
            Assert.True(element.Shown);
            // A Show rule never calls EnableOrDisable.
            Assert.Null(element.Enabled);

            answer = "no";
            rule.Evaluate(element);
            Assert.False(element.Shown);
        }

        [Fact]
        public void OrNeedsOneSideAndAMissingChildCountsAsFalse()
        {
            var or = new ConditionalExpression { Combinator = Combinator.Or, Expression1 = Leaf("x", ConditionType.Equal, "y"), Expression2 = Leaf(null, ConditionType.Equal, null) };
            // "x" Equal "y" is false, so the true result comes from the second leaf, where a null
            // value compared Equal with null holds.
            Assert.True(or.Evaluate());

            var and = new ConditionalExpression { Combinator = Combinator.And, Expression1 = Leaf("x", ConditionType.Equal, "x") };
            // Expression2 is missing, so And over a true "x" Equal "x" still fails.
            Assert.False(and.Evaluate());

            var element = new Element();
            new Rule { RuleType = RuleType.Enable, Expression = or }.Evaluate(element);
            Assert.True(element.Enabled);

            var conditions = new List<Condition>();
            or.GetAllConditions(conditions);
            // Both leaves add their conditions to the given list.
            Assert.Equal(2, conditions.Count);
        }

        [Fact]
        public void GreaterAndLessThanCompareNumbersByValueAndTextInOrder()
        {
            // As text, "10" sorts before "9", so true here shows a numeric comparison; "3"
            // LessThan "3" is false, so the test is strict.
            Assert.True(Leaf("10", ConditionType.GreaterThan, "9").Evaluate());
            Assert.False(Leaf("3", ConditionType.LessThan, "3").Evaluate());
            Assert.True(Leaf("apple", ConditionType.LessThan, "pear").Evaluate());
        }
    }
}
