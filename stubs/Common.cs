// Stand-in for the platform library (IS.DaldeNia.Platform), which can't be had here.
using System;

namespace IS.DaldeNia.Platform.Common
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The message followed by those of its inner exceptions.
        /// </summary>
        public static String GetFullMessage(this Exception ex)
        {
            return ex.InnerException == null ? ex.Message : ex.Message + " " + ex.InnerException.GetFullMessage();
        }
    }
}
