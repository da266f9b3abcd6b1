/*
 * Holds static helpers for a mixed native and managed module. One set reads the recorded load and
 * unload reasons. The load path counts loads in loadCount, and the exit and finalize handlers
 * decrement that same counter. Messages and streams live behind GCHandles whose int value sits in
 * the first four bytes of a native holder, so Alloc must come before Set or Get and Free must come
 * last. A counted lock object guards setup of the exit lists. The other helpers read native
 * structures at fixed byte offsets, copy float arrays and reference-counted pointers, and keep
 * 72-based resolution ratios with saved copies.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using Microsoft.VisualC;
using System.Reflection;

internal partial class Module1
{

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDllMainReasonSet()
	{
		// uint.MaxValue marks the reason as not recorded, and any other value counts as set.
		return __native_dllmain_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDllMainReasonAttach()
	{
		return __native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDllMainReasonDetach()
	{
		// 0 is the detach value, so a reason reset to 0 reads as detach rather than as unset.
		return __native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDllMainDispatchSkipped()
	{
		// Example: with DllMain reason 2 and no vcclrit reason, the reason is set but is neither 1
		// nor 0, so the result is true.
		return !IsDllMainReasonSet() || IsVcclritReasonSet() || (!IsDllMainReasonAttach() && !IsDllMainReasonDetach());
	}

	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		// The cookie is not read, and the result is always 0.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Example: when IsDefaultDomain() returns true and defaultDomainInitialized is false, the
	/// result is true whatever __native_startup_state holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NeedsModuleInitialization()
	{
		// && binds tighter than ||, so the startup-state test applies only to the IsOtherDomain()
		// branch.
		return IsDefaultDomain() && !defaultDomainInitialized || IsOtherDomain() && !appDomainInitialized && __native_startup_state == __enative_startup_state.__uninitialized;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsModuleInitialized()
	{
		return moduleInitialized;
	}

	/// <summary>
	/// With dllMainState at 0, OnProcessExit does nothing until the state is set nonzero again.
	/// </summary>
	internal static void ResetDllMainState()
	{
		dllMainState = 0;
	}

	/// <summary>
	/// Clearing exitLock lets the body of OnProcessExit run one more time.
	/// </summary>
	internal static void ResetExitLock()
	{
		exitLock = 0;
	}

	internal static void ResetUnloadFlag()
	{
		unloadFlag = false;
	}

	/// <summary>
	/// The four progress Reset methods each put one Progress.State back to its default value.
	/// </summary>
	internal static void ResetProgressState1()
	{
		progressState1 = default(Progress.State);
	}

	internal static void ResetProgressState2()
	{
		progressState2 = default(Progress.State);
	}

	internal static void ResetProgressState3()
	{
		progressState3 = default(Progress.State);
	}

	internal static void ResetProgressState4()
	{
		progressState4 = default(Progress.State);
	}

	internal unsafe static void InitializeDefaultDomain(LanguageSupport* host)
	{
		// The message is stored before the step, so if InitializeForDefaultDomain throws, the
		// holder still carries this text for GetMessage.
		SetMessage((MessageHolder*)host, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeForDefaultDomain();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* host)
	{
		SetMessage((MessageHolder*)host, "The C++ module failed to load during registration for the unload events.\n");
		// Registration runs after the message is set, so a failure inside AddUnloadHandler leaves
		// this text in the holder.
		AddUnloadHandler(new EventHandler(OnProcessExit));
	}

	internal static void RunAppExitCallback()
	{
		// Runs the app exit callback without touching loadCount or any initialization flag.
		_app_exit_callback();
	}

	internal unsafe static int OnDomainUnload(void* cookie)
	{
		// Exit callbacks run before the flags are cleared. When nativeStartupInitialized is set,
		// _cexit runs and the startup state returns to uninitialized, so NeedsModuleInitialization
		// can report true again on a later load.
		_exit_callback();
		defaultDomainInitialized = false;
		// Example: with nativeStartupInitialized false, only the exit callback runs and the two
		// domain flags are cleared; _cexit is not called.
		if (nativeStartupInitialized)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeStartupInitialized = false;
		}
		appDomainInitialized = false;
		return 0;
	}

	/// <summary>
	/// Has the EventHandler signature so that RegisterUnloadEvents can subscribe it; source and
	/// arguments are not read.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnProcessExit(object source, EventArgs arguments)
	{
		// Runs at most once until ResetExitLock: only the caller that swaps exitLock from 0 to 1
		// goes on, and nothing happens while dllMainState is 0.
		if (dllMainState != 0 && Interlocked.Exchange(ref exitLock, 1) == 0)
		{
			// loadCount counts loads; UninitializeModule runs only for the call that drops it to
			// zero, and only after the exit callbacks.
			bool lastReference = Interlocked.Decrement(ref loadCount) == 0;
			// The app exit callback runs even when other loads remain, and only module teardown
			// waits for the last one.
			_app_exit_callback();
			if (lastReference)
			{
				UninitializeModule();
			}
		}
	}

	/// <summary>
	/// DispatchToDllMain calls this only after its own increment of loadCount, so this decrement
	/// balances that increment.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void OnProcessFinalize(LanguageSupport* host, Exception innerException)
	{
		// An exception from cleanup goes to ThrowCleanupException together with the exception that
		// caused the unload. The untyped catch covers throws that do not derive from Exception.
		try
		{
			// Example: with loadCount at 1 the decrement gives 0, so UninitializeModule runs after
			// the callback; with loadCount at 2 it gives 1 and only the callback runs.
			bool lastReference = Interlocked.Decrement(ref loadCount) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				UninitializeModule();
			}
		}
		catch (Exception ex)
		{
			ThrowCleanupException(innerException, ex);
		}
		catch
		{
			ThrowCleanupException(innerException, null);
		}
	}

	/// <summary>
	/// Loads the module while the host's message holder names the current stage. On failure it
	/// undoes its loadCount increment and throws a module load exception carrying the last message
	/// that was set.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void DispatchToDllMain(LanguageSupport* host)
	{
		bool localInterlockedIncremented = false;
		// Prepares the outer region so that its catch handlers are ready before the try body runs.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetMessage((MessageHolder*)host, "The C++ module failed to load.\n");
			// The increment sits in the finally of a constrained region so a thread abort cannot
			// separate it from setting the flag. The flag then tells the handlers whether loadCount
			// must be balanced.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref loadCount);
				localInterlockedIncremented = true;
			}
			// This runs after the increment, so any exception from here on reaches a catch with
			// the flag already set.
			InitializeModule(host);
		}
		catch (Exception ex)
		{
			if (localInterlockedIncremented)
			{
				OnProcessFinalize(host, ex);
			}
			// The message is read at throw time, so it names the stage that last called
			// SetMessage, and the caught exception is passed along as the cause.
			ThrowModuleLoadException(GetMessage((MessageHolder*)host), ex);
		}
		catch
		{
			if (localInterlockedIncremented)
			{
				OnProcessFinalize(host, null);
			}
			// A throw that does not derive from Exception has no object, so null is passed in its
			// place.
			ThrowModuleLoadException(GetMessage((MessageHolder*)host), null);
		}
	}

	/// <summary>
	/// host is treated as a MessageHolder. ConstructLanguageSupport must run before any SetMessage,
	/// and DestroyLanguageSupport must run after the last GetMessage.
	/// </summary>
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* host)
	{
		AllocMessageHandle((MessageHolder*)host);
		return host;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* host)
	{
		FreeMessageHandle((MessageHolder*)host);
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its value, through ToInt32, in the first int
	/// of the holder.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static MessageHolder* AllocMessageHandle(MessageHolder* holder)
	{
		*(int*)holder = ((IntPtr)GCHandle.Alloc(null)).ToInt32();
		return holder;
	}

	/// <summary>
	/// Zeroing the slot after Free marks the holder as released.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeMessageHandle(MessageHolder* holder)
	{
		((GCHandle)new IntPtr(*(int*)holder)).Free();
		*(int*)holder = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static MessageHolder* SetMessage(MessageHolder* holder, string value)
	{
		// The handle is rebuilt from the stored int, and setting Target replaces the earlier
		// message, so only the latest text is kept.
		GCHandle handle = (GCHandle)new IntPtr(*(int*)holder);
		handle.Target = value;
		return holder;
	}

	internal unsafe static string GetMessage(MessageHolder* holder)
	{
		// Before any SetMessage, this returns the null target set by AllocMessageHandle.
		return (string)((GCHandle)new IntPtr(*(int*)holder)).Target;
	}

	/// <summary>
	/// The GCHandle is returned boxed as ValueType so that the case with no handle can return null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			// lockHandle holds a GCHandle as a raw pointer; null means no lock object exists, and
			// null is returned.
			return GCHandle.FromIntPtr(new IntPtr(lockHandle));
		}
		return null;
	}

	[DebuggerStepThrough]
	internal unsafe static void SetLockHandle(object value)
	{
		// Unlike Acquire, this leaves lockCount unchanged.
		lockHandle = null;
		SetLockObject(value);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal unsafe static bool IsValid()
	{
		return GetLockObject() != null;
	}

	[DebuggerStepThrough]
	internal unsafe static void Acquire()
	{
		// The lock object is created on the first acquire and the count restarts from 0. Each
		// Acquire needs a matching Release, and FreeLockObject runs when the count returns to 0.
		if (!IsValid())
		{
			object value = new object();
			lockHandle = null;
			SetLockObject(value);
			lockCount = 0;
		}
		// Example: three Acquire calls leave lockCount at 3, and the third Release brings it to 0
		// and frees the lock object.
		lockCount++;
	}

	[DebuggerStepThrough]
	internal static void Release()
	{
		// There is no validity check here: each call lowers the count, and only the call that
		// reaches exactly 0 frees the object.
		lockCount--;
		if (lockCount == 0)
		{
			FreeLockObject();
		}
	}

	/// <summary>
	/// Enter and Exit use GetLockObject without checking it. TryEnter and TryExit call IsValid
	/// first and return false when no lock object exists.
	/// </summary>
	[DebuggerStepThrough]
	internal static void Enter()
	{
		Monitor.Enter(GetLockObject());
	}

	[DebuggerStepThrough]
	internal static void Exit()
	{
		Monitor.Exit(GetLockObject());
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnter()
	{
		bool result = false;
		if (IsValid())
		{
			Monitor.Enter(GetLockObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExit()
	{
		bool result = false;
		if (IsValid())
		{
			Monitor.Exit(GetLockObject());
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool AcquireConditionally()
	{
		// Acquire creates the object if it is missing, so the result reports whether GetLockObject
		// now yields one.
		Acquire();
		return IsValid();
	}

	[DebuggerStepThrough]
	internal static void ReleaseConditionally()
	{
		// Follows the same steps as Release and pairs with AcquireConditionally.
		lockCount--;
		if (lockCount == 0)
		{
			FreeLockObject();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		// The 128 bytes of unmanaged memory hold 32 entries of 4 bytes each, which matches
		// exitListSize. Begin and end start equal, so the list starts empty, and the begin pointer
		// is stored encoded by _encode_pointer.
		if (AcquireConditionally())
		{
			exitListBegin = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			exitListEnd = exitListBegin;
			exitListSize = 32u;
			result = 1;
		}
		// Returns 1 only when AcquireConditionally succeeds, whereas _initatexit_app_domain
		// returns 1 in every case.
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (AcquireConditionally())
		{
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(Marshal.AllocHGlobal(128).ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static System.ModuleHandle MdGetModuleHandle()
	{
		// This is the handle of the module that contains ThisModule, and ResolveFunctionPointer
		// uses it to resolve method tokens.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = MdGetModuleHandle();
		// The value passed in is a metadata token: it is cast to int, resolved in this module, and
		// the entry address of the resolved method is returned.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal unsafe static std._Iterator_base* ClearIteratorBase(std._Iterator_base* iterator)
	{
		*(int*)iterator = 0;
		return iterator;
	}

	internal unsafe static sbyte* GetLogicErrorMessage(std.logic_error* error)
	{
		// The message string sits 12 bytes into the error object, and both error kinds read it at
		// that same offset.
		return GetCString((std.basic_string*)((byte*)error + 12));
	}

	internal unsafe static sbyte* GetRuntimeErrorMessage(std.runtime_error* error)
	{
		return GetCString((std.basic_string*)((byte*)error + 12));
	}

	internal static void ScaleFirstValue()
	{
		// For example, firstValue = 2.5 gives firstScaledValue = 30.
		firstScaledValue = firstValue * 12f;
	}

	internal static void ComputeHorizontalRatio()
	{
		// The division is done in double, so a zero resolution gives infinity rather than an
		// exception; horizontalResolution = 96 gives 0.75.
		horizontalRatio = (float)(72.0 / horizontalResolution);
	}

	internal static void ComputeVerticalRatio()
	{
		// Uses the same 72-based ratio for the vertical resolution; for example, 300 gives 0.24.
		verticalRatio = (float)(72.0 / verticalResolution);
	}

	internal static void ScaleSecondValue()
	{
		// Example: secondValue = 1 gives secondScaledValue = 12.
		secondScaledValue = secondValue * 12f;
	}

	/// <summary>
	/// Each Save method copies one current value into its saved counterpart and touches nothing
	/// else.
	/// </summary>
	internal static void SaveHorizontalResolution()
	{
		savedHorizontalResolution = horizontalResolution;
	}

	internal static void SaveVerticalResolution()
	{
		savedVerticalResolution = verticalResolution;
	}

	internal static void SaveFirstValue()
	{
		savedFirstValue = firstValue;
	}

	internal static void SaveFirstScaledValue()
	{
		savedFirstScaledValue = firstScaledValue;
	}

	internal static void SaveHorizontalRatio()
	{
		savedHorizontalRatio = horizontalRatio;
	}

	internal static void SaveVerticalRatio()
	{
		savedVerticalRatio = verticalRatio;
	}

	internal static void SaveSecondValue()
	{
		savedSecondValue = secondValue;
	}

	internal static void SaveSecondScaledValue()
	{
		savedSecondScaledValue = secondScaledValue;
	}

	internal unsafe static sbyte* GetCStrText(AHCommonNS.AHCStr* text)
	{
		return GetCString(GetString(text, 0));
	}

	internal static void CheckHResult(int hr)
	{
		// A negative HRESULT marks failure and goes to _com_issue_error; zero and positive values
		// pass without effect.
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	[SpecialName]
	internal unsafe static _bstr_t* CopyBstr(_bstr_t* target, _bstr_t* source)
	{
		// The copy shares the data pointer held in the first int and increments the int 8 bytes
		// into that data. A zero pointer is copied with no increment.
		int data = *(int*)source;
		*(int*)target = data;
		if (data != 0)
		{
			InterlockedIncrement(data + 8);
		}
		return target;
	}

	internal unsafe static void AddRefBstr(_bstr_t* target)
	{
		uint data = (uint)(*(int*)target);
		if (data != 0u)
		{
			InterlockedIncrement(data + 8u);
		}
	}

	internal unsafe static uint AddRefBstrData(_bstr_t.Data_t* data)
	{
		// The count is read back after the increment, so the new count is returned; for example, 1
		// becomes 2 and 2 is returned.
		_bstr_t.Data_t* reference = (_bstr_t.Data_t*)((byte*)data + 8);
		InterlockedIncrement((int*)reference);
		return (uint)(*(int*)reference);
	}

	[SpecialName]
	internal unsafe static _variant_t* CopyVariant(_variant_t* target, _variant_t* varSrc)
	{
		// VariantInit sets target to an empty state before VariantCopy, so VariantCopy does not
		// try to clear leftover contents. A failing HRESULT is raised through _com_issue_error.
		VariantInit((tagVARIANT*)target);
		int hr = VariantCopy((tagVARIANT*)target, (tagVARIANT*)varSrc);
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHPDFNS.AHPDFColorCIEBased.CIEPointEx* CopyCIEPoint(AHPDFNS.AHPDFColorCIEBased.CIEPointEx* target, AHPDFNS.AHPDFColorCIEBased.CIEPointEx* cp)
	{
		// Three consecutive floats are copied one at a time; CopyCIEGamma copies three in the same
		// way.
		for (int i = 0; i < 3; i++)
		{
			((float*)target)[i] = ((float*)cp)[i];
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHPDFNS.AHPDFColorCIEBased.CIEGamma* CopyCIEGamma(AHPDFNS.AHPDFColorCIEBased.CIEGamma* target, AHPDFNS.AHPDFColorCIEBased.CIEGamma* cg)
	{
		for (int i = 0; i < 3; i++)
		{
			((float*)target)[i] = ((float*)cg)[i];
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHPDFNS.AHPDFColorCIEBased.CIEMatrix* CopyCIEMatrix(AHPDFNS.AHPDFColorCIEBased.CIEMatrix* target, AHPDFNS.AHPDFColorCIEBased.CIEMatrix* cm)
	{
		// Nine consecutive floats are copied.
		for (int i = 0; i < 9; i++)
		{
			((float*)target)[i] = ((float*)cm)[i];
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHPDFNS.AHPDFColorCIEBased.CIELabRange* CopyCIELabRange(AHPDFNS.AHPDFColorCIEBased.CIELabRange* target, AHPDFNS.AHPDFColorCIEBased.CIELabRange* cr)
	{
		// Four consecutive floats are copied.
		for (int i = 0; i < 4; i++)
		{
			((float*)target)[i] = ((float*)cr)[i];
		}
		return target;
	}

	internal unsafe static int GetErrorCount(XfoInterface.XfoIfErrorInformationList* list)
	{
		// The list keeps its begin pointer at offset 4 and its end pointer at offset 8, and the
		// count is (end - begin) >> 2 for 4-byte entries. Example: begin 0x1000 and end 0x1010
		// give 4, and a zero begin gives 0.
		uint first = (uint)(*(int*)((byte*)list + 4));
		int result;
		if (first == 0u)
		{
			result = 0;
		}
		else
		{
			result = *(int*)((byte*)list + 8) - (int)first >> 2;
		}
		return result;
	}

	internal unsafe static int GetErrorLevelAt(XfoInterface.XfoIfErrorInformationList* list, int index)
	{
		XfoInterface.XfoIfErrorInformation* information = getErrorInformation(list, index);
		if (information != null)
		{
			// -1 is returned when getErrorInformation yields no entry. The level is at offset 0 and
			// the code at offset 4.
			return *(int*)information;
		}
		return -1;
	}

	internal unsafe static int GetErrorCodeAt(XfoInterface.XfoIfErrorInformationList* list, int index)
	{
		XfoInterface.XfoIfErrorInformation* information = getErrorInformation(list, index);
		if (information != null)
		{
			return *(int*)((byte*)information + 4);
		}
		return -1;
	}

	internal unsafe static void ReleaseIfObject(XfoInterface.XfoDotNetIfObject* pObj)
	{
		destroyIfObject((XfoInterface.XfoIfObject*)pObj);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFirstStreamFlagSet(XfoDotNetCtl.XFDotNetStreamController* controller)
	{
		// Each of these reads one byte, at offset 12 or 13 of the controller, and any nonzero
		// value counts as set.
		return *((byte*)controller + 12) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSecondStreamFlagSet(XfoDotNetCtl.XFDotNetStreamController* controller)
	{
		return *((byte*)controller + 13) != 0;
	}

	internal unsafe static int OnFormatPageCallback(void* pObj, int pageNo)
	{
		// At 1004 bytes into the native object sits the int value of a GCHandle to the XfoObj that
		// receives the page event. The handler's return value goes back to the native caller.
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)pObj + 1004)));
		return ((XfoDotNetCtl.XfoObj)handle.Target).raise_OnFormatPage(pageNo);
	}

	internal unsafe static int OnRenderPageCallback(void* pObj, int pageNo, sbyte* pageEmf, uint pageEmfSize, float pageWidth, float pageHeight)
	{
		// An empty stream is passed when no page data arrives, so the handler always receives a
		// stream.
		MemoryStream memoryStream = new MemoryStream();
		if (pageEmf != null && pageEmfSize != 0)
		{
			byte[] array = new byte[(int)pageEmfSize];
			// The native bytes are copied into a managed array, so the stream holds its own copy
			// of the page data.
			Marshal.Copy((IntPtr)pageEmf, array, 0, (int)pageEmfSize);
			try
			{
				// A failed write is swallowed, and the stream keeps whatever was written before
				// the failure.
				memoryStream.Write(array, 0, (int)pageEmfSize);
			}
			catch (Exception)
			{
			}
			// Rewinds the stream so the handler reads the page from the start.
			memoryStream.Seek(0L, SeekOrigin.Begin);
		}
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)pObj + 1004)));
		return ((XfoDotNetCtl.XfoObj)handle.Target).raise_OnRenderPage(pageNo, memoryStream, pageWidth, pageHeight);
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHTextNodePtr* CopyTextNodePtr(AHCommonNS.AHTextNodePtr* target, AHCommonNS.AHTextNodePtr* sp)
	{
		// The copy shares the pointer, and AddReference is called only when it is non-null. The
		// other Copy*Ptr methods follow the same rule.
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHPDFBufferPtr* CopyPdfBufferPtr(AHCommonNS.AHPDFBufferPtr* target, AHCommonNS.AHPDFBufferPtr* sp)
	{
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHPDFColorPtr* CopyPdfColorPtr(AHCommonNS.AHPDFColorPtr* target, AHCommonNS.AHPDFColorPtr* sp)
	{
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHPDFObjectPtr* CopyPdfObjectPtr(AHCommonNS.AHPDFObjectPtr* target, AHCommonNS.AHPDFObjectPtr* sp)
	{
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHPDFPtr* CopyPdfPtr(AHCommonNS.AHPDFPtr* target, AHCommonNS.AHPDFPtr* sp)
	{
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	[SpecialName]
	internal unsafe static AHCommonNS.AHRCObjectPtr* CopyRcObjectPtr(AHCommonNS.AHRCObjectPtr* target, AHCommonNS.AHRCObjectPtr* sp)
	{
		int address = *(int*)sp;
		*(int*)target = address;
		if (address != 0)
		{
			AddReference(address);
		}
		return target;
	}

	internal unsafe static uint GetVectorSize(std.vector* vector)
	{
		// Uses the same begin and end layout at offsets 4 and 8 as GetErrorCount, and returns the
		// count as unsigned.
		uint first = (uint)(*(int*)((byte*)vector + 4));
		int result;
		if (first == 0u)
		{
			result = 0;
		}
		else
		{
			result = *(int*)((byte*)vector + 8) - (int)first >> 2;
		}
		return (uint)result;
	}

	internal unsafe static XfoInterface.XfoIfErrorInformation** GetVectorElement(std.vector* vector, uint position)
	{
		uint first = (uint)(*(int*)((byte*)vector + 4));
		// The position is checked against the element count; for example, with 3 elements,
		// position 3 reaches _invalid_parameter_noinfo. The element address is begin + position *
		// 4.
		if (first == 0u || position >= (uint)(*(int*)((byte*)vector + 8) - (int)first >> 2))
		{
			_invalid_parameter_noinfo();
		}
		return (XfoInterface.XfoIfErrorInformation**)((int)(position * 4u) + *(int*)((byte*)vector + 4));
	}

	internal unsafe static StreamHolder* AllocStreamHandle(StreamHolder* holder, Stream stream)
	{
		*(int*)holder = ((IntPtr)GCHandle.Alloc(stream)).ToInt32();
		return holder;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeStreamHandle(StreamHolder* holder)
	{
		((GCHandle)new IntPtr(*(int*)holder)).Free();
		*(int*)holder = 0;
	}

	internal unsafe static Stream GetStream(StreamHolder* holder)
	{
		return (Stream)((GCHandle)new IntPtr(*(int*)holder)).Target;
	}

	[SpecialName]
	internal unsafe static std.checked_iterator1* CopyCheckedIterator1(std.checked_iterator1* target, std.checked_iterator1* source)
	{
		*(int*)target = 0;
		*((int*)target + 1) = *((int*)source + 1);
		*((int*)target + 2) = *((int*)source + 2);
		// The two trailing ints are already copied when this check runs. A zero first int in the
		// source goes to _invalid_parameter_noinfo before it is copied.
		if (*(int*)source == 0)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)target = *(int*)source;
		return target;
	}

	[SpecialName]
	internal unsafe static std.checked_iterator2* CopyCheckedIterator2(std.checked_iterator2* target, std.checked_iterator2* source)
	{
		*(int*)target = 0;
		*((int*)target + 1) = *((int*)source + 1);
		*((int*)target + 2) = *((int*)source + 2);
		// Follows the same steps as CopyCheckedIterator1.
		if (*(int*)source == 0)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)target = *(int*)source;
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator1* CopyAllocator1(std.allocator1* target, std.allocator1* source)
	{
		// Nothing is copied: target is returned unchanged, as in every CopyAllocator method.
		return target;
	}

	internal unsafe static void AddRefTextNode(AHCommonNS.AHTextNodePtr* holder)
	{
		// Calls AddReference without the null check that CopyTextNodePtr makes, and the other
		// AddRef methods for pointer holders do the same.
		AddReference(*(int*)holder);
	}

	internal unsafe static AHCommonNS.AHTextNode* GetTextNode(AHCommonNS.AHTextNodePtr* holder)
	{
		// The Get methods read the holder's first int as the object pointer and add no reference.
		return (AHCommonNS.AHTextNode*)(*(int*)holder);
	}

	[SpecialName]
	internal unsafe static std.allocator2* CopyAllocator2(std.allocator2* target, std.allocator2* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator3* CopyAllocator3(std.allocator3* target, std.allocator3* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator4* CopyAllocator4(std.allocator4* target, std.allocator4* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.checked_iterator3* CopyCheckedIterator3(std.checked_iterator3* target, std.checked_iterator3* source)
	{
		*(int*)target = 0;
		*((int*)target + 1) = *((int*)source + 1);
		*((int*)target + 2) = *((int*)source + 2);
		// Follows the same steps as CopyCheckedIterator1.
		if (*(int*)source == 0)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)target = *(int*)source;
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator5* CopyAllocator5(std.allocator5* target, std.allocator5* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator6* CopyAllocator6(std.allocator6* target, std.allocator6* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator7* CopyAllocator7(std.allocator7* target, std.allocator7* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator8* CopyAllocator8(std.allocator8* target, std.allocator8* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator9* CopyAllocator9(std.allocator9* target, std.allocator9* source)
	{
		return target;
	}

	internal unsafe static void AddRefPdfBuffer(AHCommonNS.AHPDFBufferPtr* holder)
	{
		AddReference(*(int*)holder);
	}

	internal unsafe static AHPDFNS.AHPDFBuffer* GetPdfBuffer(AHCommonNS.AHPDFBufferPtr* holder)
	{
		return (AHPDFNS.AHPDFBuffer*)(*(int*)holder);
	}

	internal unsafe static void AddRefPdfColor(AHCommonNS.AHPDFColorPtr* holder)
	{
		AddReference(*(int*)holder);
	}

	internal unsafe static AHPDFNS.AHPDFColor* GetPdfColor(AHCommonNS.AHPDFColorPtr* holder)
	{
		return (AHPDFNS.AHPDFColor*)(*(int*)holder);
	}

	internal unsafe static void AddRefPdfObject(AHCommonNS.AHPDFObjectPtr* holder)
	{
		AddReference(*(int*)holder);
	}

	internal unsafe static AHPDFNS.AHPDFObject* GetPdfObject(AHCommonNS.AHPDFObjectPtr* holder)
	{
		return (AHPDFNS.AHPDFObject*)(*(int*)holder);
	}

	internal unsafe static void AddRefPdf(AHCommonNS.AHPDFPtr* holder)
	{
		AddReference(*(int*)holder);
	}

	internal unsafe static AHPDFNS.AHPDF* GetPdf(AHCommonNS.AHPDFPtr* holder)
	{
		return (AHPDFNS.AHPDF*)(*(int*)holder);
	}

	internal unsafe static void AddRefRcObject(AHCommonNS.AHRCObjectPtr* holder)
	{
		AddReference(*(int*)holder);
	}

	internal unsafe static AHCommonNS.AHRCObject* GetRcObject(AHCommonNS.AHRCObjectPtr* holder)
	{
		return (AHCommonNS.AHRCObject*)(*(int*)holder);
	}

	[SpecialName]
	internal unsafe static std.allocator10* CopyAllocator10(std.allocator10* target, std.allocator10* source)
	{
		return target;
	}

	internal unsafe static std.pointer_holder* InitializeNullHolder(std.pointer_holder* holder)
	{
		*(int*)holder = 0;
		return holder;
	}

	[SpecialName]
	internal unsafe static std.allocator11* CopyAllocator11(std.allocator11* target, std.allocator11* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator12* CopyAllocator12(std.allocator12* target, std.allocator12* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator13* CopyAllocator13(std.allocator13* target, std.allocator13* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator14* CopyAllocator14(std.allocator14* target, std.allocator14* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator15* CopyAllocator15(std.allocator15* target, std.allocator15* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator16* CopyAllocator16(std.allocator16* target, std.allocator16* source)
	{
		return target;
	}

	[SpecialName]
	internal unsafe static std.allocator17* CopyAllocator17(std.allocator17* target, std.allocator17* source)
	{
		return target;
	}

	// Module state that the methods above read and write.
	internal static float firstValue, firstScaledValue, horizontalRatio, verticalRatio, secondValue, secondScaledValue;
	internal static float savedFirstValue, savedFirstScaledValue, savedHorizontalRatio, savedVerticalRatio, savedSecondValue, savedSecondScaledValue;
	/// <summary>
	/// The resolutions are ints, and the ratio methods divide 72.0 by them.
	/// </summary>
	internal static int horizontalResolution, verticalResolution, savedHorizontalResolution, savedVerticalResolution;
	/// <summary>
	/// dllMainState gates OnProcessExit, and exitLock is its once-only latch, set with
	/// Interlocked.Exchange.
	/// </summary>
	internal static int dllMainState, exitLock;
	internal static bool unloadFlag;
	internal static Progress.State progressState1, progressState2, progressState3, progressState4;
	internal static bool defaultDomainInitialized, moduleInitialized, appDomainInitialized, nativeStartupInitialized;
	/// <summary>
	/// loadCount changes only through Interlocked calls, while lockCount changes through plain ++
	/// and --.
	/// </summary>
	internal static int loadCount, lockCount;
	/// <summary>
	/// Holds the raw GCHandle value that GetLockHandle reads, and null means there is no handle.
	/// </summary>
	internal unsafe static void* lockHandle;
	/// <summary>
	/// Holds the capacity of the exit list in entries, which _initatexit_m sets to 32.
	/// </summary>
	internal static uint exitListSize;
	/// <summary>
	/// The begin pointer is stored encoded, and the end pointer starts out equal to it.
	/// </summary>
	internal unsafe static delegate*<void>* exitListBegin, exitListEnd;
}
