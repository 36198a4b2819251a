/*
 * An attribute that may be applied more than once to types, members, parameters, delegates or the
 * assembly, and is not inherited. It only carries settings: a Feature string that defaults to
 * "remove" and three flags that each default to true. The properties just get and set the backing
 * fields.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
	public class PathCollection:Attribute
	{
		
		private string _feature = "remove";
		
		#region Default parameters
		
		private bool _applyToMembers = true;
		
		private bool _exclude = true;
		
		private bool _strip = true;
		
		#endregion
		
		public PathCollection()
		{
		}
		public bool Exclude
		{
			get
			{
				return _exclude;
			}
			
			set
			{
				_exclude = value;
			}
		}
		public string Feature
		{
			get
			{
				return _feature;
			}
			
			set
			{
				_feature = value;
			}
		}
		public bool ApplyToMembers
		{
			get
			{
				return _applyToMembers;
			}
			
			set
			{
				_applyToMembers = value;
			}
		}
		public bool StripAfterObfuscation
		{
			get
			{
				return _strip;
			}
			
			set
			{
				_strip = value;
			}
		}
	}
}
