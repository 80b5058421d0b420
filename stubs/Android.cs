// Stand-in for Unity's bridge to Java on Android: AndroidJavaObject calls the static methods of the
// C# class of the same full name, here the ad SDK's stand-in in SDKHelper.cs.
using System;

namespace UnityEngine {

	public class AndroidJavaObject {
		Type type;

		public AndroidJavaObject (string className) {
			type = Type.GetType (className, true);
		}

		public void CallStatic (string methodName, params object[] args) {
			type.GetMethod (methodName).Invoke (null, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return (T)type.GetMethod (methodName).Invoke (null, args);
		}
	}

	public static class AndroidJNI {
		public static int AttachCurrentThread () {
			return 0;
		}
	}
}
