using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace ZendaLio.Forms.Extensions
{
    public static class ElementExtensions
    {
        /// <summary>
        /// Adds every view below the element (not the element itself) that is of the type, or
        /// derives from it, to the list, searching the whole tree.
        /// </summary>
        public static void FindChildrenOfType(this Element element, Type type, List<View> children)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is View view && type.IsInstanceOfType(view))
                {
                    children.Add(view);
                }

                child.FindChildrenOfType(type, children);
            }
        }
    }
}
