/*
 * The answer to an ExistingLevelsRequest: the 0-based slots of the level files the server has.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Server.Requests
{
    public class ExistingLevelsRequestResult : EventArgs
    {
        public ExistingLevelsRequestResult(List<int> existingLevels)
        {
            ExistingLevels = existingLevels;
        }

        public List<int> ExistingLevels { get; private set; }
    }
}
