/*
 * Extension wrappers around AutoMapper's static Mapper for mapping to a new object or into an
 * existing one.
 */
using AutoMapper;
using System;

namespace BriraVo.Core.Extensions
{
    public static class MappingExtensions
    {
        public static object Map(this object @this, Type destinationType)
        {
            // Uses the source's runtime type rather than its declared type.
            return Mapper.Map(@this, @this.GetType(), destinationType);
        }

        public static TDestination Map<TDestination>(this object @this)
        {
            // A null source returns the default of the target type, so GetType is never called on
            // null.
            if (@this == null)
                return default(TDestination);

            return (TDestination)@this.Map(typeof(TDestination));
        }

        public static TDestination Map<TSource, TDestination>(this TSource @this)
        {
            return Mapper.Map<TSource, TDestination>(@this);
        }

        public static void Map<TSource, TDestination>(this TSource @this, TDestination that)
        {
            // Nothing is mapped when either the source or the target is null.
            if (@this == null || that == null)
                return;

            Mapper.Map(@this, that, typeof(TSource), typeof(TDestination));
        }
    }
}
