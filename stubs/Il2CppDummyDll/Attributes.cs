// Stand-in for the Il2Cpp dump attributes: markers that record where a member sat in the native build; they do nothing.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class AddressAttribute : Attribute
    {
        public string RVA { get; set; }
        public string Offset { get; set; }
        public string VA { get; set; }
        public string Slot { get; set; }
    }

    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset { get; set; }
    }

    /// <summary>An attribute that the member carried in the native build, by name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class AttributeAttribute : Attribute
    {
        public string Name { get; set; }
        public string RVA { get; set; }
        public string Offset { get; set; }
    }
}
