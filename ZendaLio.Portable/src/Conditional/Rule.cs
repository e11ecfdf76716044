/*
 * Applies one conditional expression to a view model, either enabling or showing it according to
 * RuleType.
 */
using ZendaLio.Portable.Models;

namespace ZendaLio.Portable.Conditional
{
    public class Rule
    {
        public RuleType RuleType { get; set; }

        public ConditionalExpression Expression { get; set; } = new ConditionalExpression();

        public void Evaluate(IRuleableViewModel vm)
        {
            // Any RuleType other than Enable or Show leaves the view model untouched.
            switch (RuleType)
            {
                case RuleType.Enable:
                    vm.EnableOrDisable(Expression.Evaluate());
                    break;
                case RuleType.Show:
                    vm.ShowOrHide(Expression.Evaluate());
                    break;
            }
        }
    }
}
