/*
 * Turns an event type and an optional string dictionary into JSON parameters, one pair per
 * dictionary entry.
 */
using System.Collections.Generic;

namespace Assets.Scripts.PlatformServices.AnalyticEvents
{
	public class CustomEvent : Assets.Scripts.AppEngine.PlatformServices.AnalyticEvents.AppEvent
	{
		public CustomEvent(string eventType, Dictionary<string, string> parameters)
		{
			Type = eventType;
			Parameters = parameters;
		}

		public CustomEvent(string eventType)
		{
			Type = eventType;
		}

		public Dictionary<string, string> Parameters { get; private set; }

		protected override void FormJsonParametersList()
		{
			base.FormJsonParametersList();

			// Parameters stays null with the type-only constructor, so such events add no pairs.
			if (Parameters != null)
			{
				foreach (var parameter in Parameters)
				{
					jsonParametersList.Add(FormJsonParameter(parameter.Key, parameter.Value));
				}
			}
		}
	}
}
