/*
 * Marker attribute with no data, allowed only on methods.
 */
using System;

namespace CYDETOR.Application
{
    [AttributeUsage(AttributeTargets.Method)]
    public class StartThreadFormAttribute : Attribute
    {
        public StartThreadFormAttribute()
        {
        }

    }
}
