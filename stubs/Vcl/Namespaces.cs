// The Vcl runtime's namespaces that the libraries import without using a type from them. A
// namespace reaches another assembly only through a type in it, hence one empty internal type each.
namespace Vcl.Data { class Namespace { } }
namespace Vcl.Data.Native { class Namespace { } }
namespace Vcl.ComponentModel { class Namespace { } }
namespace Vcl.Design { class Namespace { } }
namespace Vcl.WinForms { class Namespace { } }
namespace Vcl.Integration { class Namespace { } }
namespace Vcl.UnmanagedWindows { class Namespace { } }
namespace Vcl.Types { class Namespace { } }
namespace Ixvotix.SignalLab.Native { class Namespace { } }
