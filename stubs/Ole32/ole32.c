/* Stand-in for the one Ole32.dll entry that 003_InstallToolboxComponents calls; Mono on Linux has no
   COM runtime. Built by the installer's project into libOle32.so beside the program, where Mono
   finds it for DllImport("Ole32.dll"). */
typedef struct IUnknown IUnknown;
struct IUnknownVtbl
{
	int (*QueryInterface)(IUnknown *self, const void *iid, void **result);
	unsigned (*AddRef)(IUnknown *self);
	unsigned (*Release)(IUnknown *self);
};
struct IUnknown { const struct IUnknownVtbl *lpVtbl; };

/* The filter registered for the calling thread; this stand-in serves one thread. */
static IUnknown *current;

/* Registers newFilter (or none, when it is null) and hands the previous filter back in oldFilter.
   As the real call does, the new filter is kept with a reference of its own, and the reference
   held on the previous one passes to the caller (or is released when oldFilter is null). */
int CoRegisterMessageFilter(IUnknown *newFilter, IUnknown **oldFilter)
{
	if (newFilter)
		newFilter->lpVtbl->AddRef(newFilter);
	if (oldFilter)
		*oldFilter = current;
	else if (current)
		current->lpVtbl->Release(current);
	current = newFilter;
	return 0;
}
