/*
 * Reflection helpers that take apart and rebuild type shapes. GetTypeModifiers peels array,
 * by-reference and pointer layers off a Type, and ParseTypeModifiers peels the same layers off the
 * suffixes of a type name string. Both return a Stack of Point2 where X gives the kind (0 pointer,
 * 1 array with its rank in Y, 2 by-reference) and the innermost layer ends up on top.
 * ApplyTypeModifiers pops that stack onto a base type, so the layers from either peeling method
 * can be replayed on another element type. GetElementTypeCode maps a type to an integer code
 * through a fixed table, with fallbacks by type category.
 */
using System;
using System.Collections.Generic;

    internal static class TypeHelpers
    {
        /// <summary>
        /// Cached Type instances used for identity comparisons, such as EnumType in
        /// GetElementTypeCode and NullableType in IsNullableType.
        /// </summary>
        public static readonly Type ObjectType = typeof(object);
        public static readonly Type ValueTypeType = typeof(ValueType);
        public static readonly Type EnumType = typeof(Enum);
        public static readonly Type NullableType = typeof(Nullable<>);
        public static readonly Type VoidType = typeof(void);
        public static readonly System.Reflection.Assembly DeclaringAssembly = typeof(TypeHelpers).Assembly;
        
        
        /// <summary>
        /// Returns true if the target type is a <see cref="Nullable{T}" /> generic type instance.
        /// </summary>
        public static bool IsNullableType(Type t) {
            // The IsGenericTypeDefinition check makes the open typeof(Nullable<>) return false,
            // while a closed type such as typeof(int?) returns true.
            return t.IsGenericType && !t.IsGenericTypeDefinition && (t.GetGenericTypeDefinition() == TypeHelpers.NullableType);
        }

        /// <summary>
        /// Returns the element type for the String[] target type. Returns the target type for non-array target types.
        /// </summary>
        /// <example>
        ///      GetRootElementType(typeof(String[]))
        ///      > typeof(String)
        ///      GetRootElementType(typeof(String[][]))
        ///      > typeof(String)
        ///      GetRootElementType(typeof(String))
        ///      > typeof(String)
        /// </example>
        public static Type GetRootElementType(Type type) {
            // HasElementType is true for arrays, pointers and by-reference types, so every one of
            // those layers is stripped: typeof(int*[]).MakeByRefType() ends at typeof(int).
            while (type.HasElementType) {
                type = type.GetElementType()!;
            }
            return type;
        }
        
        /// <summary>
        /// Returns the element type for pointer and by-reference target types. Returns the target type for all other types, arrays included.
        /// </summary>
        /// <example>
        ///      GetElementTypeUnlessArray(typeof(String[]))
        ///      > typeof(String[])
        ///      GetElementTypeUnlessArray(typeof(String).MakeByRefType())
        ///      > typeof(String)
        ///      GetElementTypeUnlessArray(typeof(String))
        ///      > typeof(String)
        /// </example>
        public static Type GetElementTypeUnlessArray(Type type) {
            // Only one layer is removed, so for typeof(int[]).MakeByRefType() the result is
            // typeof(int[]), not typeof(int).
            if (type.HasElementType && !type.IsArray) {
                type = type.GetElementType()!;
            }
            return type;
        }

        /// <summary>
        /// Returns a stack of element type of a given pointer, array or reference.
        /// </summary>
        public static Stack<Point2> GetTypeModifiers(Type type) {
            Stack<Point2> types = new Stack<Point2>();
            Type currentType = type;

            // Walks from the outermost layer inward and pushes each one, so the last push (the
            // layer nearest the element type) is popped first by ApplyTypeModifiers. For
            // typeof(int*[]) the array (X=1, Y=1) is pushed, then the pointer (X=0).
            while (true) {
                if (currentType.IsArray ) {
                    types.Push(new Point2 {
                        X = 1, 
                        Y = currentType.GetArrayRank()
                    });
                } else if (currentType.IsByRef) {
                    types.Push(new Point2 {
                        X = 2 
                    });
                } else if (currentType.IsPointer) {
                    types.Push(new Point2 {
                        X = 0 
                    });
                } else {
                    // Reached as soon as the current type is not an array, by-reference or
                    // pointer, so a plain type yields an empty stack.
                    break;
                }
                currentType = currentType.GetElementType()!;

            }

            return types;
        }
        
        /// <summary>
        /// Returns a stack of element type of a given string. Example "Int32**[,]*[]" 
        /// </summary>
        public static Stack<Point2> ParseTypeModifiers(string typeString) {
            // Suffixes are read right to left, which is outermost first, matching the push order
            // of GetTypeModifiers. "Int32**[,]*[]" pushes array rank 1, pointer, array rank 2,
            // pointer, pointer, and leaves "Int32" unused.
            string currentType = typeString;
            Stack<Point2> types = new Stack<Point2>();
            while (true) {
                // byref
                if (currentType.EndsWith("&", StringComparison.Ordinal)) {
                    types.Push(new Point2 {
                        X = 2 
                    });
                    currentType = currentType.Substring(0, currentType.Length - 1);
                }
                // pointer
                else if (currentType.EndsWith("*", StringComparison.Ordinal)) {
                    types.Push(new Point2 {
                        X = 0 
                    });
                    currentType = currentType.Substring(0, currentType.Length - 1);
                } 
                //single dimension
                else if (currentType.EndsWith("[]", StringComparison.Ordinal)) {
                    types.Push(new Point2 {
                        X = 1,
                        Y = 1
                    });
                    currentType = currentType.Substring(0, currentType.Length - 2);
                } 
                // multi dimension
                else if (currentType.EndsWith("]", StringComparison.Ordinal)) {
                    // Starts at 1 because N commas mean N+1 dimensions: "[,]" scans ',' then '['
                    // and gives rank 2.
                    int commaCount = 1;
                    int openingIndex = -1;
                    for (int i = currentType.Length - 2; i >= 0; i--) {
                        switch (currentType[i]) {
                            case ',':
                                commaCount++;
                                break;
                            case '[':
                                openingIndex = i;
                                // Setting i to -1 ends the for loop once the opening bracket is
                                // found.
                                i = -1;
                                break;
                            default:
                                // Only commas may appear between the brackets; any other
                                // character, such as '*' in "[*]", throws here.
                                throw new InvalidOperationException("Invalid array syntax");
                        }
                    }
                    if (openingIndex < 0) {
                        throw new InvalidOperationException("Invalid array syntax");
                    }
                    currentType = currentType.Substring(0, openingIndex);

                    types.Push(new Point2 {
                        X = 1,
                        Y = commaCount
                    });
                } else {
                    // No recognised suffix remains, so the loop stops; the rest of the string,
                    // including an empty string, is left unparsed and is not returned.
                    break;
                }
            }
            return types;
        }
        
        /// <summary>
        /// Create type based on initial types (given by <see>GetTypeModifiers(Type type)</see>) and the given element types. 
        /// </summary>
        public static Type ApplyTypeModifiers(Type type, Stack<Point2> typeElements) {
            Type currentType = type;
            while (typeElements.Count > 0) {
                // Pops the innermost layer first, so the result is rebuilt from the element type
                // outward: for the stack from typeof(int*[]) this yields int*, then int*[].
                Point2 elementType = typeElements.Pop();
                // An X value other than 0, 1 or 2 matches no case and leaves the type unchanged.
                switch (elementType.X) {
                    case 1:
                        // MakeArrayType() gives a single-dimension zero-based array type, whereas
                        // MakeArrayType(1) gives a different rank-1 multidimensional array type,
                        // so rank 1 must use the parameterless overload to round-trip.
                        if (elementType.Y == 1) {
                            currentType = currentType.MakeArrayType();
                        } else {
                            currentType = currentType.MakeArrayType(elementType.Y);
                        }
                        break;
                    case 2:
                        currentType = currentType.MakeByRefType();
                        break;
                    case 0:
                        currentType = currentType.MakePointerType();
                        break;
                }
            }
            return currentType;
        }
        
         
        /// <summary>
        /// Returns the type code for the given type.
        /// </summary>
        public static int GetElementTypeCode(Type type) {
            // The table lookup is by exact Type, so it takes priority over the category fallbacks
            // below; an enum is not found here even if its underlying type is listed.
            if (ElementTypeCodes.CodeByType.TryGetValue(type, out int typeCode)) {
                return typeCode;
            }
            if (type.IsArray) {
                return 1;
            }
            if (type.IsValueType) {
                // Enums are tested before Nullable so each value-type category below returns its
                // own code; structs that are neither fall through to the general value-type code.
                if (type.IsSubclassOf(TypeHelpers.EnumType)) {
                    return 10;
                }
                if (TypeHelpers.IsNullableType(type)) {
                    return 6;
                }
                return 5;
            }
            // Any type not matched above, such as a class or interface other than those in the
            // table, gets this code.
            return 16;
        }
      
        
        /// <summary>
        /// Holds the exact-type table for GetElementTypeCode; the static constructor fills it once,
        /// on first access.
        /// </summary>
        private static class ElementTypeCodes {
            public static readonly Dictionary<Type, int> CodeByType;

            static ElementTypeCodes() {
                // Dictionary.Add throws on a duplicate key, so each type may be listed only once.
                Dictionary<Type, int> map = new Dictionary<Type, int>();
                
                map.Add(typeof(object), 26);
                
                map.Add(typeof(Byte), 25);
                map.Add(typeof(SByte), 22);
                
                map.Add(typeof(Int16), 8);
                map.Add(typeof(Int32), 20);
                map.Add(typeof(Int64), 11);
                map.Add(typeof(UInt16), 14);
                map.Add(typeof(UInt32), 7);
                map.Add(typeof(UInt64), 12);
                
                map.Add(typeof(IntPtr), 2);
                map.Add(typeof(UIntPtr), 21);
                
                map.Add(typeof(Single), 19);
                map.Add(typeof(Double), 15);
                
                map.Add(typeof(Boolean), 9);
                map.Add(typeof(Char), 18);
                map.Add(typeof(String), 13);
                CodeByType = map;
            }
        }
    }
