/*
 * Maps names to Types and back, and creates instances from a name and an identifier.
 */
using System;

public interface ITypeResolver
{
    Type GetType(string name);

    string SetType(Type type);

    object CreateInstance(string name, string identifier);
}
