/*
 * Declares only the slice of Word's COM automation model needed to find and close open documents:
 * two enums of argument values and three IDispatch interfaces. Application.Documents leads to an
 * enumerable Documents collection, and each item exposes FullName and Close. Calls are bound by
 * the DispId on each member, so those numbers, not member order, must match Word's type library.
 * TypeIdentifier marks these as embedded interop types matched to Word's own by GUID.
 */
namespace Microsoft.Office.Interop.Word
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    // Enums
    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdOriginalFormat")]
    public enum WdOriginalFormat
    {
        /// <summary>
        /// Values for Close's OriginalFormat argument, passed boxed in the ref object.
        /// </summary>
        wdOriginalDocumentFormat = 1,
        wdPromptUser = 2,
        wdWordDocument = 0
    }

    [TypeIdentifier("00020905-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Word.WdSaveOptions")]
    public enum WdSaveOptions
    {
        /// <summary>
        /// Values for Close's SaveChanges argument; boxing 0 closes the document without saving or
        /// asking.
        /// </summary>
        wdDoNotSaveChanges = 0,
        wdPromptToSaveChanges = -2,
        wdSaveChanges = -1
    }

    // Interfaces
    /// <summary>
    /// Only Documents is declared; it is read to close an open copy of the report before it is
    /// written again.
    /// </summary>
    [ComImport]
    [Guid("00020970-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface Application
    {
        // Properties
        Documents Documents { [DispId(6)] get; }
    }

    /// <summary>
    /// DispId -4 is the standard enumerator id; the custom marshaler turns Word's IEnumVARIANT into
    /// an IEnumerator so the collection works with foreach.
    /// </summary>
    [ComImport]
    [Guid("0002096C-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [DefaultMember("Item")]
    public interface Documents : IEnumerable
    {
        // Methods
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// All three Close arguments are optional ref object values, so a caller may pass boxed enum
    /// values or leave them out; FullName comes back as a BSTR marshalled to string.
    /// </summary>
    [ComImport]
    [Guid("0002096B-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [DefaultMember("Name")]
    public interface _Document
    {
        // Methods
        [DispId(0x451)]
        void Close([MarshalAs(UnmanagedType.Struct)][Optional] [In] ref object SaveChanges, [MarshalAs(UnmanagedType.Struct)][In][Optional] ref object OriginalFormat, [MarshalAs(UnmanagedType.Struct)][In][Optional] ref object RouteDocument);
        
        // Properties
        string FullName { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x1d)] get; }
    }
}
