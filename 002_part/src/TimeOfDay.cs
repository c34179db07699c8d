using System;
using Boo.Lang.Runtime;
using UnityEngine;


	[Serializable]
	public enum TimeOfDay
	{
		Day,
		Night,
	}
