using System.Collections.Generic;
using UnityEngine;

namespace SWS{
	/// <summary>
	/// Message options.
	/// Possible options that can get invoked via the splineMove script.
	/// Note that not all values allow settings for all move scripts. 
	/// </summary>
	[System.Serializable]
	public class MessageOptions
	{
		/// <summary>
		/// The send at value.
		/// At which position on the path is move script sending the message
		/// </summary>
		public float pos;
		
		/// <summary>
		/// The value message.
		/// The name of the message to use, only used with the SendMessage mode to find the receiver. 
		/// </summary>
		public List<string> message = new List<string>();
		
		/// <summary>
		/// The value object.
		/// The gameObject to activate when point reached or the receiver of the SendMessage call, 
		/// filled in by the message value in this case.
		/// </summary>
		public List<Object> obj = new List<Object>();
		
		/// <summary>
		/// The value text
		/// The string optio, can be used for all messages.
		/// </summary>
		public List<string> text = new List<string>();
		
		/// <summary>
		/// The value num.
		/// The float value, e.g. to change speed of navMove scripts.
		/// </summary>
		public List<float> num = new List<float>();
		
		/// <summary>
		/// The value vect2.
		/// The 2 dimensional vector input option.
		/// </summary>
		public List<Vector2> vect2 = new List<Vector2>();
		
		/// <summary>
		/// The value vect3.
		/// The 3 dimensional vector input option.
		/// </summary>
		public List<Vector3> vect3 = new List<Vector3>();
		
		/// <summary>
		/// The value type.
		/// The type of option.
		/// </summary>
		public List<ValueType> type = new List<ValueType>();
		
		/// <summary>
		/// Unity stores enum fields by number. Reordering or inserting members changes the meaning
		/// of values already saved.
		/// </summary>
		public enum ValueType{
			/// <summary>
			/// The other members line up with the lists above: Object with obj, Text with text,
			/// Numeric with num, Vector2 with vect2, Vector3 with vect3.
			/// </summary>
			None,
			Object,
			Text,
			Numeric,
			Vector2,
			Vector3
		}
	}
}
