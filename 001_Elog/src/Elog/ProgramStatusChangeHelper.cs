/*
 * Stores a status string and hands each newly assigned value to OnStatusChanged when a handler is
 * attached.
 */
using System;

namespace Elog;

public class ProgramStatusChangeHelper
{
	private string _status;

	public Action<string> OnStatusChanged;

	public string status
	{
		get
		{
			return _status;
		}
		set
		{
			_status = value;
			if (!(OnStatusChanged == null) == true)
			{
				OnStatusChanged(_status);
			}
		}
	}
}
