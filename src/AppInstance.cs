/*
 * Lazily creates one shared AppInstance on the first sharedInstance call.
 */
using UnityEngine;

public class AppInstance {

	private static AppInstance instance_;
	
	public static AppInstance sharedInstance () {
		
		if (instance_ == null) {
			instance_ = new AppInstance ();
		}
		
		return instance_;
		
	}
}
