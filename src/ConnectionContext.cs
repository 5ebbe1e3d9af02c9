/*
 * Holds a Canvas reference in a single public field, with no logic.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace App.Rendering {
	public class ConnectionContext {
		public ConnectionContext() {
		}

		public Canvas Connection;
	}
}
