// Stand-in for Mono.Android's Android.Runtime.GeneratedEnumAttribute: marks a parameter whose enum
// type was generated from Java int constants.
using System;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute
	{
	}
}
