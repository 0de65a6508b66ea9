using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BriraVo.LV8907.StandardProtocol.Helpers
{
    /// <summary>
    /// Types Helper
    /// </summary>
    public static class TypesHelper
    {
        /// <summary>
        /// Returns all types implements desiredType
        /// </summary>
        /// <param name="desiredType">Desired type</param>
        /// <returns>All types implements desiredType</returns>
        public static IEnumerable<Type> TypesImplementingInterfaceFromCallingAssembly(Type desiredType)
        {
            // Only concrete classes in the assembly that called this method, not in this helper's
            // own assembly, are returned.
            var types = Assembly.GetCallingAssembly().GetTypes().Where(e => e.IsInterface == false &&
                                                                            e.IsAbstract == false &&
                                                                            e.IsClass && desiredType.IsAssignableFrom(e)).ToList();

            return types;
        }
    }
}
