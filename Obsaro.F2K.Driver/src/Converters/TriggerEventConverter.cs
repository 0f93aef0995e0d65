using System;

using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Converters
{
	internal static class TriggerEventConverter
	{
		internal static EExternalEvents ToExternalEvents(this Obsaro.F6.Model.ETriggerEvent value)
		{
			switch (value)
			{
				case Obsaro.F6.Model.ETriggerEvent.OffOpen_OnClose: return EExternalEvents.ContactOpenToClose;           // Open to close = Close event.
				case Obsaro.F6.Model.ETriggerEvent.OffOpen_OnClose_OffOpen: return EExternalEvents.ContactOpenToClose;          // Open to close = Close event.
				case Obsaro.F6.Model.ETriggerEvent.OnClose_OffOpen: return EExternalEvents.ContactCloseToOpen;            // Close to open = Open event.
				case Obsaro.F6.Model.ETriggerEvent.OnClose_OffOpen_OnClose: return EExternalEvents.ContactCloseToOpen;           // Close to open = Open event.
				// None has no external event equivalent and is rejected like any unknown value.
				case Obsaro.F6.Model.ETriggerEvent.Undefined: throw new ArgumentOutOfRangeException("value", value, "Value not supported.");
				default: throw new ArgumentOutOfRangeException("value", value, "Value not supported.");
			}
		}
	}
}
