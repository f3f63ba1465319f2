/*
 * Declares the contract for an API result, whose single method getStatus returns a Status.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}
}
