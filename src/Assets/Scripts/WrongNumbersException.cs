/*
 * Exception whose constructor also writes its message to the Unity console.
 */
using System;
using UnityEngine;

namespace Assets.Scripts {
	public class WrongNumbersException : Exception {
		public WrongNumbersException(string message) : base(message) {
			Debug.Log(message);
		}
	}
}
