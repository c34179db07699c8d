/*
 * Declares four serializable named values, stored by default as the integers zero to three.
 */
using System;
using UnityEngine;


	[Serializable]
	public enum MovementTransferOnJump
	{
		None,
		InitTransfer,
		PermaTransfer,
		PermaLocked,
	}
