/*
 * Field-only attribute that stores the Type passed when it is applied.
 */
using System;

namespace MM6.Gameplay.TutorialHelpers
{
	
    [AttributeUsage(AttributeTargets.Field)]
	public class TutorialDelegateType : Attribute
	{
		/// <summary>
		/// The protected setter leaves this class and subclasses as the only writers.
		/// </summary>
		public Type Type { get; protected set;}
		
		public TutorialDelegateType (Type type)
		{
			Type = type;
		}
	}
}
