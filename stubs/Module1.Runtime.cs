// Stand-in for the C++ runtime and the native helper library that Module1 calls: the start-up
// state, the exit lists, the lock object, reference counts and the COM helpers. Called members only.
using System;
using System.Runtime.InteropServices;
using System.Threading;

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

internal partial class Module1
{
	// uint.MaxValue means that no reason has been recorded yet.
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;
	internal unsafe static delegate*<void>* __onexitbegin_app_domain, __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;

	internal static bool IsDefaultDomain()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	internal static bool IsOtherDomain()
	{
		return !AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	// Initializes the module for the default application domain.
	internal static void InitializeForDefaultDomain()
	{
		defaultDomainInitialized = true;
	}

	// Runs the module's start-up in the current application domain.
	internal unsafe static void InitializeModule(LanguageSupport* host)
	{
		__native_startup_state = __enative_startup_state.__initialized;
		moduleInitialized = appDomainInitialized = nativeStartupInitialized = true;
	}

	// The last load is gone: the module is no longer initialized.
	internal static void UninitializeModule()
	{
		moduleInitialized = false;
	}

	internal static void AddUnloadHandler(EventHandler handler)
	{
		AppDomain.CurrentDomain.ProcessExit += handler;
		AppDomain.CurrentDomain.DomainUnload += handler;
	}

	internal static void ThrowCleanupException(Exception innerException, Exception cleanupException)
	{
		throw new Exception("The C++ module failed to unload.", cleanupException ?? innerException);
	}

	internal static void ThrowModuleLoadException(string message, Exception innerException)
	{
		throw new Exception(message, innerException);
	}

	// The lock object is kept through a GCHandle in lockHandle.
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal unsafe static object GetLockObject()
	{
		return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
	}

	internal unsafe static void FreeLockObject()
	{
		if (lockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
			lockHandle = null;
		}
	}

	// Adds a reference to the reference-counted object at that address.
	internal unsafe static void AddReference(int address)
	{
		Interlocked.Increment(ref ((AHCommonNS.AHRCObject*)address)->m_refCount);
	}

	internal unsafe static sbyte* GetCString(std.basic_string* str)
	{
		return str->m_text;
	}

	internal unsafe static std.basic_string* GetString(AHCommonNS.AHCStr* text, int index)
	{
		return &text->m_text + index;
	}

	// Pointers are kept as they are: nothing here needs them hidden.
	internal unsafe static void* _encode_pointer(void* ptr)
	{
		return ptr;
	}

	internal unsafe static void _app_exit_callback()
	{
		runExitList(exitListBegin, exitListEnd);
	}

	internal unsafe static void _exit_callback()
	{
		runExitList(__onexitbegin_app_domain, __onexitend_app_domain);
	}

	// The functions registered last run first.
	private unsafe static void runExitList(delegate*<void>* begin, delegate*<void>* end)
	{
		while (end > begin)
		{
			end--;
			(*end)();
		}
	}

	internal static void _cexit()
	{
		// The C runtime's own state is not held here, so there is nothing more to end.
	}

	internal static void _com_issue_error(int hr)
	{
		throw new COMException(null, hr);
	}

	internal static void _invalid_parameter_noinfo()
	{
		throw new ArgumentException("Invalid parameter.");
	}

	internal unsafe static int InterlockedIncrement(int* addend)
	{
		return Interlocked.Increment(ref *addend);
	}

	internal unsafe static int InterlockedIncrement(long address)
	{
		return InterlockedIncrement((int*)address);
	}

	internal unsafe static void VariantInit(tagVARIANT* variant)
	{
		*variant = default(tagVARIANT);
	}

	// Values are copied as they are: nothing here holds a BSTR or an interface in a VARIANT.
	internal unsafe static int VariantCopy(tagVARIANT* target, tagVARIANT* source)
	{
		*target = *source;
		return 0;
	}
}
