/*
 * Holds a binary tree of conditions that decides whether a rule applies. A node is a leaf when it
 * has no children and no combinator; a leaf evaluates its own Condition. Inner nodes combine both
 * children with And or Or. GetAllConditions walks the same tree to collect leaf conditions.
 */
using System.Collections.Generic;
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Conditional
{
    public class ConditionalExpression
    {
        private ConditionalExpression _expression1;
        private ConditionalExpression _expression2;

        public void GetAllConditions(IList<Condition> list)
        {
            // The same leaf test as Evaluate; a leaf appends its Condition even when that is null.
            if ((Expression1 == null) && (Expression2 == null) && (Combinator == Combinator.None))
            {
                list.Add(Condition);
                return;
            }

            // Inner nodes contribute only their children's conditions, depth-first with the first
            // child before the second; an inner node's own Condition is ignored.
            Expression1?.GetAllConditions(list);
            Expression2?.GetAllConditions(list);
        }

        public ConditionalExpression Expression1
        {
            get => _expression1;
            set => _expression1 = value;
        }

        public ConditionalExpression Expression2
        {
            get => _expression2;
            set => _expression2 = value;
        }

        public Combinator Combinator { get; set; }

        public Condition Condition { get; set; }

        public bool Evaluate()
        {
            if ((Expression1 == null) && (Expression2 == null) && (Combinator == Combinator.None))
            {
                // A leaf with no Condition evaluates to false.
                return Condition?.Evaluate() ?? false;
            }
            else
            {
                switch (Combinator)
                {
                    case Combinator.And:
                        // Both operators short-circuit, and a missing child counts as false, so
                        // And with one child is always false.
                        return (Expression1?.Evaluate() ?? false) && (Expression2?.Evaluate() ?? false);
                    case Combinator.Or:
                        return (Expression1?.Evaluate() ?? false) || (Expression2?.Evaluate() ?? false);
                    // Reached for a node that has a child but Combinator.None, or any other
                    // combinator value.
                    default:
                        return false;
                }
            }
        }
    }
}
