/*
 * Pairs a Goal value with a completion flag for protobuf storage, and reads its display text from
 * the GoalDescription attribute on the Goal field whose name matches the value's ToString.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace MM6.Gameplay.GoalHelpers
{
    /// <summary>
    /// SkipConstructor means deserialization bypasses both the constructor and the IsComplete
    /// initializer, so protobuf fills Goal and IsComplete directly.
    /// </summary>
    [ProtoContract(SkipConstructor = true)]
    public class GoalData 
    {
        [ProtoMember(1)]
        public readonly Goal Goal;
        [ProtoMember(2)]
        public bool IsComplete = false;
        public string Description {get { return GetDescription(); }}

        public GoalData(Goal goal)
        {
            Goal = goal;
        }

        /// <summary>
        /// Only the first GoalDescription on the field is used; with none, the result is null.
        /// </summary>
        private string GetDescription()
        {
            Type type = typeof(Goal);
            System.Reflection.FieldInfo field = type.GetField(Goal.ToString());
            GoalDescription[] atributes = field.GetCustomAttributes(typeof(GoalDescription), false) as GoalDescription[];
            if (atributes.Length > 0)
                return atributes[0].Description;
            return null;
        }
    }
}
