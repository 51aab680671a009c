/*
 * Caches conversions between enum values and their descriptions, keeping one EnumDescConverter per
 * enum type plus lookup tables keyed by type and description or by type and value. StringToEnum
 * and EnumToString look in their table first and otherwise convert through GetConverter, which
 * builds a converter the first time a type is asked for. StringToEnum stores each new result in
 * its table; EnumToString only reads its table and adds nothing to it.
 */
using System;
using System.Collections.Generic;
using Utilities;

namespace Storage
{
    /// <summary>
    /// EnumDescConverterCache class.
    /// </summary>
    public class EnumDescConverterCache : TELTANEX.VALRIBEX.Storage.Interfaces.IEnumDescConverterCache
    {
        #region Attributes

        /// <summary>
        /// Holds one converter for each enum type that has been requested, created lazily by
        /// GetConverter.
        /// </summary>
        private Dictionary<Type, EnumDescConverter> _converterDictionary;

        private Dictionary<TwoParameterKey<Type, string>, object> _typeDescToEnumDictionary;

        private Dictionary<TwoParameterKey<Type, object>, string> _typeEnumToDescDictionary;

        #endregion

        /// <summary>
        /// ctor.
        /// </summary>
        public EnumDescConverterCache()
        {
            _converterDictionary = new Dictionary<Type, EnumDescConverter>();
            _typeDescToEnumDictionary = new Dictionary<TwoParameterKey<Type, string>, object>();
            _typeEnumToDescDictionary = new Dictionary<TwoParameterKey<Type, object>, string>();
        }
        /// <summary>
        /// Gets converter
        /// </summary>
        /// <typeparam name="EnumType">To Enumeration type</typeparam>
        /// <returns>EnumDescConverter</returns>
        public EnumDescConverter GetConverter<EnumType>()
        {
            var key = typeof(EnumType);
            EnumDescConverter converter;
            if (!_converterDictionary.TryGetValue(key, out converter))
            {
                converter = new EnumDescConverter(key);
                // Later calls for the same type reuse this instance.
                _converterDictionary[key] = converter;
            }

            return converter;
        }

        public EnumType StringToEnum<EnumType>(string descr)
        {
            var key = typeof(EnumType);
            // A null descr makes the key constructor throw ArgumentNullException before any lookup
            // happens.
            var subkey = new TwoParameterKey<Type, string>(key, descr);

            object retVal;
            if (!_typeDescToEnumDictionary.TryGetValue(subkey, out retVal))
            {
                EnumDescConverter converter = GetConverter<EnumType>();
                retVal = converter.ConvertFromString(descr);
                // If ConvertFromString throws, nothing is stored, so the next call with the same
                // description tries the conversion again.
                _typeDescToEnumDictionary[subkey] = retVal;
            }

            return (EnumType)retVal;
        }

        public string EnumToString<EnumType>(Object value)
        {
            var key = typeof(EnumType);
            // The value is compared with object.Equals, so a boxed int 1 and an enum member with
            // value 1 make different keys.
            var subkey = new TwoParameterKey<Type, object>(key, value);

            string retVal;
            if (!_typeEnumToDescDictionary.TryGetValue(subkey, out retVal))
            {
                EnumDescConverter converter = GetConverter<EnumType>();
                retVal = converter.ConvertToString(value);
            }

            return retVal;
        }

        /// <summary>
        /// Composite dictionary key in which neither part may be null; two keys are equal when both
        /// parts are equal by their own Equals.
        /// </summary>
        class TwoParameterKey<T, U>
        {
            private readonly T _firstKey;
            private readonly U _secondKey;

            public TwoParameterKey(T firstKey, U secondKey)
            {
                if (firstKey == null || secondKey == null)
                {
                    throw new ArgumentNullException();
                }
                _firstKey = firstKey;
                _secondKey = secondKey;
            }

            public T First{
                get { return _firstKey;}
            }
            public U Second{
                get { return _secondKey;}
            }

            public override bool Equals(object obj)
            {
                var key = obj as TwoParameterKey<T, U>;
                if (key != null)
                {
                    return _firstKey.Equals(key._firstKey) && _secondKey.Equals(key._secondKey);
                }

                return false;
            }

            public override int GetHashCode()
            {
                // Combines the two hashes with XOR, so equal keys always get equal hashes, as
                // Equals requires.
                return _firstKey.GetHashCode() ^ _secondKey.GetHashCode();
            }
        }
    }
}
