// Stand-in for the Android side the game calls through Unity's Java bridge: the activity class
// com.alvetro.brainlab.BrainLab (ads, purchases, Scoreloop, Tapjoy). Each call is printed on one line. It is a billing
// service: requestAllPurchaseForUnity answers unpaid (an empty string); only a test's own call may set a purchase.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) { Android.Call(className, methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args) { return (T)Android.Call(className, methodName, args); }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}

	internal static class Android
	{
		// The skus bought, as "sku-status" records; set only by a test.
		internal static readonly List<string> purchases = new List<string>();

		internal static object Call(string className, string methodName, object[] args)
		{
			if (className != "com.alvetro.brainlab.BrainLab") throw new Exception("AndroidJavaException: java.lang.ClassNotFoundException: " + className);
			Console.WriteLine("Android: " + methodName + "(" + string.Join(", ", args.Select(a => a is bool b ? (b ? "true" : "false") : a.ToString())) + ")");
			return methodName == "requestAllPurchaseForUnity" ? string.Join("]", purchases) : null;
		}
	}
}
