using System;
using Boo.Lang.Runtime;
using UnityEngine;


	[Serializable]
	public enum MovementTransferOnJump
	{
		None,
		InitTransfer,
		PermaTransfer,
		PermaLocked,
	}
