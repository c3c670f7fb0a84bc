/*
 * Builds a flat JSON object string for an analytics event: subclasses fill jsonParametersList in
 * an override of FormJsonParametersList, formatting each pair with FormJsonParameter, and JsonStr
 * reruns that fill on every read.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.Scripts.PlatformServices.AnalyticEvents
{
    public abstract class BaseEvent
    {       
        public string JsonStr
        {
            get
            {
                // Overrides call the base first, so the list is cleared before new pairs are
                // added.
                FormJsonParametersList();
                string tempStr = string.Empty;
                foreach (var item in jsonParametersList)
                {
                    tempStr = string.Format("{0},{1}", tempStr, item);
                }
                // Each pair gets a leading comma, which Substring(1) drops: pairs "a":"1" and
                // "b":null give {"a":"1","b":null}.
                return string.Format("{{{0}}}", tempStr.Substring(1));
            }
        }

        protected string FormJsonParameter(string key, string value)
        {
            bool isQuoted = true;
            string tempStr = string.Empty;
            if (value == null)
            {
                value = "null";
                isQuoted = false;
            }
            else if (value.Length > 0)
            {
                // A value wrapped in square brackets is written unquoted as a JSON array, e.g.
                // [1,2] gives "k":[1,2]; an empty string stays quoted.
                if (value[0] == '[' && value[value.Length - 1] == ']')
                {
                    isQuoted = false;
                }
                else
                {
                    isQuoted = true;
                }
            }
            else
            {
                isQuoted = true;
            }
            
			if (isQuoted)
            {
				tempStr = string.Format("\"{0}\":\"{1}\"", key, value);
			}
			else
			{
				tempStr = string.Format("\"{0}\":{1}", key, value);
			}

            return tempStr;
        }

        protected virtual void FormJsonParametersList()
        {
            jsonParametersList.Clear();
        }

        protected List<string> jsonParametersList = new List<string>();
    }
}
