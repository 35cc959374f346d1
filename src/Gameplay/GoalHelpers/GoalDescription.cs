/*
 * Attribute for Goal fields whose text is localized once, when reflection builds the attribute.
 */
using System;
using Lime;

namespace MM6.Gameplay.GoalHelpers
{
    [AttributeUsage(AttributeTargets.Field)]
    public class GoalDescription : Attribute
    {
        public string Description { get; protected set; }

        public GoalDescription(string description)
        {
            Description = description.Localize();
        }
    }
}
