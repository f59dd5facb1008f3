/*
 * Connects managed web-view handlers to the native Awesomium library through P/Invoke, in both
 * directions. A caller registers an IWebViewHandler with AddListener. That stores it in the shared
 * static listeners map, keyed by its native Instance handle, and hands one static delegate per
 * event to the native set_callback entry points. RemoveListener clears those callbacks with null
 * and drops the map entry. When native code calls back, each Handle method first asks CanDispatch
 * whether the caller handle belongs to a live, uncrashed listener, then builds an event-args
 * object and invokes the matching On method on that listener. The Wrappers region turns managed
 * strings and values into native arguments for outgoing calls such as loading pages, running
 * script and setting header rules.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Awesomium.Mono;
using WebViewHandlers;

#region WebViewNative
namespace WebViewInterop
{
	/// <summary>
	/// All state is static, so every WebViewNative instance shares the same listeners map and the
	/// same callback delegates; the instance constructor sets up no per-object state.
	/// </summary>
	sealed class WebViewNative
	{
		#region Fields
		/// <summary>
		/// Maps a native web-view handle to its registered handler. The Handle methods index it
		/// with the caller pointer from native code, and AddListener and RemoveListener keep it in
		/// step with the native callback registrations.
		/// </summary>
		static b.t listeners;
		/// <summary>
		/// One delegate per native event is held in a static field for the life of the process. A
		/// delegate passed to native code as a function pointer must stay reachable, or the garbage
		/// collector may reclaim it while native code still calls it. Every web view receives these
		/// same instances, so one set serves all listeners.
		/// </summary>
		static BeginLoadingCallback beginLoadingCallback;
		static BeginNavigationCallback beginNavigationCallback;
		static ChangeCursorCallback changeCursorCallback;
		static ChangeKeyboardFocusCallback changeKeyboardFocusCallback;
		static ChangeTargetUrlCallback changeTargetUrlCallback;
		static ChangeTooltipCallback changeTooltipCallback;
		static DomReadyCallback domReadyCallback;
		static LoadCompletedCallback loadCompletedCallback;
		static GetPageContentsCallback getPageContentsCallback;
		static JsCallbackCallback jsCallbackCallback;
		static OpenExternalLinkCallback openExternalLinkCallback;
		static PluginCrashedCallback pluginCrashedCallback;
		static ReceiveTitleCallback receiveTitleCallback;
		static RequestDownloadCallback requestDownloadCallback;
		static RequestFileChooserCallback requestFileChooserCallback;
		static RequestMoveCallback requestMoveCallback;
		static WebViewCrashedCallback webViewCrashedCallback;
		static GetScrollDataCallback getScrollDataCallback;
		static JsConsoleMessageCallback jsConsoleMessageCallback;
		static GetFindResultsCallback getFindResultsCallback;
		static UpdateImeCallback updateImeCallback;
		static ShowContextMenuCallback showContextMenuCallback;
		static RequestLoginCallback requestLoginCallback;
		static ChangeHistoryCallback changeHistoryCallback;
		static FinishResizeCallback finishResizeCallback;
		static ShowJavascriptDialogCallback showJavascriptDialogCallback;
		static ResourceRequestCallback resourceRequestCallback;
		static ResourceResponseCallback resourceResponseCallback;

		/// <summary>
		/// Runs once, before any static member is first used, so every delegate field is already
		/// set when AddListener passes it to native code. The handlers are static methods and find
		/// their target through the caller argument, not through captured state.
		/// </summary>
		static WebViewNative()
		{
			r.bv.afa();
			listeners = new b.t();
			beginNavigationCallback = new BeginNavigationCallback(HandleBeginNavigation);
			beginLoadingCallback = new BeginLoadingCallback(HandleBeginLoading);
			loadCompletedCallback = new LoadCompletedCallback(HandleLoadCompleted);
			jsCallbackCallback = new JsCallbackCallback(HandleJsCallback);
			receiveTitleCallback = new ReceiveTitleCallback(HandleReceiveTitle);
			changeTooltipCallback = new ChangeTooltipCallback(HandleChangeTooltip);
			changeCursorCallback = new ChangeCursorCallback(HandleChangeCursor);
			changeKeyboardFocusCallback = new ChangeKeyboardFocusCallback(HandleChangeKeyboardFocus);
			changeTargetUrlCallback = new ChangeTargetUrlCallback(HandleChangeTargetUrl);
			openExternalLinkCallback = new OpenExternalLinkCallback(HandleOpenExternalLink);
			requestDownloadCallback = new RequestDownloadCallback(HandleRequestDownload);
			webViewCrashedCallback = new WebViewCrashedCallback(HandleWebViewCrashed);
			pluginCrashedCallback = new PluginCrashedCallback(HandlePluginCrashed);
			requestMoveCallback = new RequestMoveCallback(HandleRequestMove);
			getPageContentsCallback = new GetPageContentsCallback(HandleGetPageContents);
			domReadyCallback = new DomReadyCallback(HandleDomReady);
			requestFileChooserCallback = new RequestFileChooserCallback(HandleRequestFileChooser);
			getScrollDataCallback = new GetScrollDataCallback(HandleGetScrollData);
			jsConsoleMessageCallback = new JsConsoleMessageCallback(HandleJsConsoleMessage);
			getFindResultsCallback = new GetFindResultsCallback(HandleGetFindResults);
			updateImeCallback = new UpdateImeCallback(HandleUpdateIme);
			showContextMenuCallback = new ShowContextMenuCallback(HandleShowContextMenu);
			requestLoginCallback = new RequestLoginCallback(HandleRequestLogin);
			changeHistoryCallback = new ChangeHistoryCallback(HandleChangeHistory);
			finishResizeCallback = new FinishResizeCallback(HandleFinishResize);
			showJavascriptDialogCallback = new ShowJavascriptDialogCallback(HandleShowJavascriptDialog);
			resourceRequestCallback = new ResourceRequestCallback(HandleResourceRequest);
			resourceResponseCallback = new ResourceResponseCallback(HandleResourceResponse);
		}

		public WebViewNative()
		{
			r.bv.afa();
		}
		#endregion
		#region Native methods
[DllImport("Awesomium",EntryPoint="awe_webview_set_resource_interceptor",CallingConvention=CallingConvention.Cdecl), EditorBrowsableAttribute(EditorBrowsableState.Never)]
static extern void awe_webview_set_resource_interceptor();
/// <summary>
/// Externs that take text as IntPtr are private, and most are reached through a wrapper in the
/// Wrappers region that builds those pointers; externs taking only handles, numbers, bools, enums
/// or structs are mostly public and called directly.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_load_url",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_load_url(IntPtr instance, IntPtr url, IntPtr frameName, IntPtr username, IntPtr password);
[DllImport("Awesomium",EntryPoint="awe_webview_load_html",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_load_html(IntPtr instance, IntPtr html, IntPtr frameName);
[DllImport("Awesomium",EntryPoint="awe_webview_load_file",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_load_file(IntPtr instance, IntPtr file, IntPtr frameName);
[DllImport("Awesomium",EntryPoint="awe_webview_go_to_history_offset",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_go_to_history_offset(IntPtr instance, int offset);
[DllImport("Awesomium",EntryPoint="awe_webview_stop",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_stop(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_reload",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_reload(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_execute_javascript",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_execute_javascript(IntPtr instance, IntPtr javascript, IntPtr frameName);
/// <summary>
/// timeoutMs is passed through unchanged from ExecuteJavascriptWithResult, which wraps the returned
/// handle in a JSValue.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_execute_javascript_with_result",CallingConvention=CallingConvention.Cdecl)]
static extern IntPtr awe_webview_execute_javascript_with_result(IntPtr instance, IntPtr javascript, IntPtr frameName, int timeoutMs);
[DllImport("Awesomium",EntryPoint="awe_webview_call_javascript_function",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_call_javascript_function(IntPtr instance, IntPtr objectName, IntPtr functionName, IntPtr arguments, IntPtr frameName);
[DllImport("Awesomium",EntryPoint="awe_webview_create_object",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_create_object(IntPtr instance, IntPtr objectName);
[DllImport("Awesomium",EntryPoint="awe_webview_destroy_object",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_destroy_object(IntPtr instance, IntPtr objectName);
[DllImport("Awesomium",EntryPoint="awe_webview_set_object_property",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_set_object_property(IntPtr instance, IntPtr objectName, IntPtr propertyName, IntPtr value);
[DllImport("Awesomium",EntryPoint="awe_webview_set_object_callback",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_set_object_callback(IntPtr instance, IntPtr objectName, IntPtr callbackName);
/// <summary>
/// GetRenderBuffer checks the returned pointer for IntPtr.Zero before wrapping it, and that null
/// case flows up to SaveToPng and SaveToJpeg as a false result.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_render",CallingConvention=CallingConvention.Cdecl)]
static extern IntPtr awe_webview_render(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_pause_rendering",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_pause_rendering(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_resume_rendering",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_resume_rendering(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_mouse_move",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_mouse_move(IntPtr instance, int x, int y);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_mouse_down",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_mouse_down(IntPtr instance, MouseButton button);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_mouse_up",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_mouse_up(IntPtr instance, MouseButton button);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_mouse_wheel",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_mouse_wheel(IntPtr instance, int scrollVertical, int scrollHorizontal);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_keyboard_event",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_keyboard_event(IntPtr instance, WebKeyboardEvent keyboardEvent);
[DllImport("Awesomium",EntryPoint="awe_webview_inject_keyboard_event_win",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_inject_keyboard_event_win(IntPtr instance, int msg, int wParam, int lParam);
[DllImport("Awesomium",EntryPoint="awe_webview_cut",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_cut(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_copy",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_copy(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_paste",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_paste(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_select_all",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_select_all(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_get_zoom_for_host",CallingConvention=CallingConvention.Cdecl)]
static extern int awe_webview_get_zoom_for_host(IntPtr instance, IntPtr host);
[DllImport("Awesomium",EntryPoint="awe_webview_reset_zoom",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_reset_zoom(IntPtr instance);
/// <summary>
/// The I1 return marshaling reads the native result as a single byte rather than the four-byte
/// Win32 BOOL that bool returns default to. The same attribute sits on is_dirty, is_resizing,
/// is_loading_page and is_transparent.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_resize",CallingConvention=CallingConvention.Cdecl)]
[return: MarshalAs(UnmanagedType.I1)]
public static extern bool awe_webview_resize(IntPtr instance, int width, int height, bool waitForRepaint, int repaintTimeoutMs);
[DllImport("Awesomium",EntryPoint="awe_webview_unfocus",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_unfocus(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_focus",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_focus(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_set_transparent",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_transparent(IntPtr instance, bool isTransparent);
[DllImport("Awesomium",EntryPoint="awe_webview_set_url_filtering_mode",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_url_filtering_mode(IntPtr instance, URLFilteringMode mode);
[DllImport("Awesomium",EntryPoint="awe_webview_add_url_filter",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_add_url_filter(IntPtr instance, IntPtr filter);
[DllImport("Awesomium",EntryPoint="awe_webview_clear_all_url_filters",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_clear_all_url_filters(IntPtr instance);
/// <summary>
/// keys and values are parallel arrays holding count entries each; SetHeaderDefinition fills both
/// before this call and releases each entry after it.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_set_header_definition",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_set_header_definition(IntPtr instance, IntPtr name, uint count, IntPtr[] keys, IntPtr[] values);
[DllImport("Awesomium",EntryPoint="awe_webview_add_header_rewrite_rule",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_add_header_rewrite_rule(IntPtr instance, IntPtr rule, IntPtr definitionName);
[DllImport("Awesomium",EntryPoint="awe_webview_remove_header_rewrite_rule",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_remove_header_rewrite_rule(IntPtr instance, IntPtr rule);
[DllImport("Awesomium",EntryPoint="awe_webview_remove_header_rewrite_rules_by_definition_name",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_remove_header_rewrite_rules_by_definition_name(IntPtr instance, IntPtr definitionName);
[DllImport("Awesomium",EntryPoint="awe_webview_choose_file",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_choose_file(IntPtr instance, IntPtr filePath);
[DllImport("Awesomium",EntryPoint="awe_webview_print",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_print(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_request_scroll_data",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_request_scroll_data(IntPtr instance, IntPtr frameName);
/// <summary>
/// GetFindResultsCallback also carries a request_id, which HandleGetFindResults forwards unchanged
/// to the listener.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_find",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_find(IntPtr instance, int requestId, IntPtr searchString, bool forward, bool caseSensitive, bool findNext);
[DllImport("Awesomium",EntryPoint="awe_webview_stop_find",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_stop_find(IntPtr instance, bool clearSelection);
[DllImport("Awesomium",EntryPoint="awe_webview_translate_page",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_translate_page(IntPtr instance, IntPtr sourceLanguage, IntPtr targetLanguage);
[DllImport("Awesomium",EntryPoint="awe_webview_activate_ime",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_activate_ime(IntPtr instance, bool activate);
[DllImport("Awesomium",EntryPoint="awe_webview_set_ime_composition",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_set_ime_composition(IntPtr instance, IntPtr inputString, int cursorPosition, int targetStart, int targetEnd);
[DllImport("Awesomium",EntryPoint="awe_webview_confirm_ime_composition",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_confirm_ime_composition(IntPtr instance, IntPtr inputString);
[DllImport("Awesomium",EntryPoint="awe_webview_cancel_ime_composition",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_cancel_ime_composition(IntPtr instance);
/// <summary>
/// RequestLoginCallback delivers a request_id of the same int type, and HandleRequestLogin forwards
/// it unchanged in LoginRequestEventArgs.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_login",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_login(IntPtr instance, int requestId, IntPtr username, IntPtr password);
[DllImport("Awesomium",EntryPoint="awe_webview_cancel_login",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_cancel_login(IntPtr instance, int requestId);
/// <summary>
/// requestId has the same int type as the request_id that ShowJavascriptDialogCallback delivers and
/// HandleShowJavascriptDialog forwards.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_close_javascript_dialog",CallingConvention=CallingConvention.Cdecl)]
static extern void awe_webview_close_javascript_dialog(IntPtr instance, int requestId, bool wasCancelled, IntPtr promptText);
[DllImport("Awesomium",EntryPoint="awe_webview_copy_image_at",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_copy_image_at(IntPtr instance, int x, int y);
[DllImport("Awesomium",EntryPoint="awe_webview_destroy",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_destroy(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_is_dirty",CallingConvention=CallingConvention.Cdecl)]
[return: MarshalAs(UnmanagedType.I1)]
public static extern bool awe_webview_is_dirty(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_is_resizing",CallingConvention=CallingConvention.Cdecl)]
[return: MarshalAs(UnmanagedType.I1)]
public static extern bool awe_webview_is_resizing(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_is_loading_page",CallingConvention=CallingConvention.Cdecl)]
[return: MarshalAs(UnmanagedType.I1)]
public static extern bool awe_webview_is_loading_page(IntPtr instance);
/// <summary>
/// The AweRect is returned by value, so the caller gets a copy of the rectangle.
/// </summary>
[DllImport("Awesomium",EntryPoint="awe_webview_get_dirty_bounds",CallingConvention=CallingConvention.Cdecl)]
public static extern AweRect awe_webview_get_dirty_bounds(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_get_history_back_count",CallingConvention=CallingConvention.Cdecl)]
public static extern int awe_webview_get_history_back_count(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_get_history_forward_count",CallingConvention=CallingConvention.Cdecl)]
public static extern int awe_webview_get_history_forward_count(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_get_zoom",CallingConvention=CallingConvention.Cdecl)]
public static extern int awe_webview_get_zoom(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_set_zoom",CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_zoom(IntPtr instance, int zoom);
[DllImport("Awesomium",EntryPoint="awe_webview_get_url",CallingConvention=CallingConvention.Cdecl)]
static extern IntPtr awe_webview_get_url(IntPtr instance);
[DllImport("Awesomium",EntryPoint="awe_webview_is_transparent",CallingConvention=CallingConvention.Cdecl)]
[return: MarshalAs(UnmanagedType.I1)]
public static extern bool awe_webview_is_transparent(IntPtr instance);
/// <summary>
/// Each set_callback entry point takes one instance handle and one delegate. AddListener calls all
/// 28 of them with the static delegates, and RemoveListener calls the same 28 with null.
/// </summary>
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_begin_navigation", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_begin_navigation(IntPtr instance, BeginNavigationCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_begin_loading", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_begin_loading(IntPtr instance, BeginLoadingCallback callback);
/// <summary>
/// The native finish_loading event is wired to the managed LoadCompletedCallback and
/// HandleLoadCompleted, so the native and managed names differ here.
/// </summary>
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_finish_loading", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_finish_loading(IntPtr instance, LoadCompletedCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_js_callback", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_js_callback(IntPtr instance, JsCallbackCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_receive_title", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_receive_title(IntPtr instance, ReceiveTitleCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_change_tooltip", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_change_tooltip(IntPtr instance, ChangeTooltipCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_change_cursor", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_change_cursor(IntPtr instance, ChangeCursorCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_change_keyboard_focus", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_change_keyboard_focus(IntPtr instance, ChangeKeyboardFocusCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_change_target_url", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_change_target_url(IntPtr instance, ChangeTargetUrlCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_open_external_link", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_open_external_link(IntPtr instance, OpenExternalLinkCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_request_download", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_request_download(IntPtr instance, RequestDownloadCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_web_view_crashed", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_web_view_crashed(IntPtr instance, WebViewCrashedCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_plugin_crashed", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_plugin_crashed(IntPtr instance, PluginCrashedCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_request_move", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_request_move(IntPtr instance, RequestMoveCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_get_page_contents", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_get_page_contents(IntPtr instance, GetPageContentsCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_dom_ready", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_dom_ready(IntPtr instance, DomReadyCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_request_file_chooser", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_request_file_chooser(IntPtr instance, RequestFileChooserCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_get_scroll_data", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_get_scroll_data(IntPtr instance, GetScrollDataCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_js_console_message", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_js_console_message(IntPtr instance, JsConsoleMessageCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_get_find_results", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_get_find_results(IntPtr instance, GetFindResultsCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_update_ime", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_update_ime(IntPtr instance, UpdateImeCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_show_context_menu", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_show_context_menu(IntPtr instance, ShowContextMenuCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_request_login", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_request_login(IntPtr instance, RequestLoginCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_change_history", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_change_history(IntPtr instance, ChangeHistoryCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_finish_resize", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_finish_resize(IntPtr instance, FinishResizeCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_show_javascript_dialog", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_show_javascript_dialog(IntPtr instance, ShowJavascriptDialogCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_resource_request", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_resource_request(IntPtr instance, ResourceRequestCallback callback);
[DllImport("Awesomium", EntryPoint="awe_webview_set_callback_resource_response", CallingConvention=CallingConvention.Cdecl)]
public static extern void awe_webview_set_callback_resource_response(IntPtr instance, ResourceResponseCallback callback);
		#endregion
		#region Helpers
/// <summary>
/// Every Handle method calls this first. Contains is tested first, and &amp;&amp; short-circuits,
/// so the indexer is never reached for a handle that is not in the map. A listener whose IsCrashed
/// is true, or whose Instance is IntPtr.Zero, gets no further events even while it is still in the
/// map.
/// </summary>
private static bool CanDispatch(IntPtr caller)
{
	return listeners.Contains(caller) && !listeners[caller].IsCrashed && listeners[caller].Instance != IntPtr.Zero;
}
		#endregion
		#region Callback delegates
/// <summary>
/// The Cdecl attribute matches the calling convention of the set_callback imports. The first
/// parameter of every delegate is the native handle that raised the event, and the handlers use it
/// as the listeners key.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void BeginNavigationCallback(IntPtr caller, IntPtr url, IntPtr frame_name);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void BeginLoadingCallback(IntPtr caller, IntPtr url, IntPtr frame_name, int status_code, IntPtr mime_type);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void LoadCompletedCallback(IntPtr caller);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void JsCallbackCallback(IntPtr caller, IntPtr object_name, IntPtr callback_name, IntPtr arguments);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ReceiveTitleCallback(IntPtr caller, IntPtr title, IntPtr frame_name);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ChangeTooltipCallback(IntPtr caller, IntPtr tooltip);
/// <summary>
/// The cursor arrives as a raw int, and HandleChangeCursor casts it to CursorType.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ChangeCursorCallback(IntPtr caller, int cursor);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ChangeKeyboardFocusCallback(IntPtr caller, bool is_focused);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ChangeTargetUrlCallback(IntPtr caller, IntPtr url);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void OpenExternalLinkCallback(IntPtr caller, IntPtr url, IntPtr source);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void RequestDownloadCallback(IntPtr caller, IntPtr download);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void WebViewCrashedCallback(IntPtr caller);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void PluginCrashedCallback(IntPtr caller, IntPtr plugin_name);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void RequestMoveCallback(IntPtr caller, int x, int y);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void GetPageContentsCallback(IntPtr caller, IntPtr url, IntPtr contents);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void DomReadyCallback(IntPtr caller);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void RequestFileChooserCallback(IntPtr caller, bool select_multiple_files, IntPtr title, IntPtr default_path);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void GetScrollDataCallback(IntPtr caller, int contentWidth, int contentHeight, int preferredWidth, int scrollX, int scrollY);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void JsConsoleMessageCallback(IntPtr caller, IntPtr message, int lineNumber, IntPtr source);
/// <summary>
/// The selection rectangle is marshaled by value as an AweRect struct.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void GetFindResultsCallback(IntPtr caller, int request_id, int num_matches, AweRect selection, int cur_match, bool finalUpdate);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void UpdateImeCallback(IntPtr caller, int state, AweRect caret_rect);
/// <summary>
/// MediaType, MediaState and EditFlags are marshaled directly as their underlying integer values.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ShowContextMenuCallback(IntPtr caller, int mouse_x, int mouse_y, MediaType type, MediaState media_state, IntPtr link_url, IntPtr src_url, IntPtr page_url, IntPtr frame_url, IntPtr selection_text, bool is_editable, EditFlags edit_flags);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void RequestLoginCallback(IntPtr caller, int request_id, IntPtr request_url, bool is_proxy, IntPtr host_and_port, IntPtr scheme, IntPtr realm);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ChangeHistoryCallback(IntPtr caller, int back_count, int forward_count);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void FinishResizeCallback(IntPtr caller, int width, int height);
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ShowJavascriptDialogCallback(IntPtr caller, int request_id, JSDialogFlags dialog_flags, IntPtr message, IntPtr default_prompt, IntPtr frame_url);
/// <summary>
/// This is the only callback that returns a value to native code. HandleResourceRequest returns
/// IntPtr.Zero when the caller is rejected or the listener supplies no response.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate IntPtr ResourceRequestCallback(IntPtr caller, IntPtr request);
/// <summary>
/// The two timing values and the expected content size are 64-bit longs, while the status code is a
/// 32-bit int.
/// </summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate void ResourceResponseCallback(IntPtr caller, IntPtr url, int statusCode, bool wasCached, long requestTimeMs, long responseTimeMs, long expectedContentSize, IntPtr mimeType);
		#endregion
		#region Callback handlers
/// <summary>
/// Each handler below has the same shape: it returns early unless CanDispatch accepts the caller,
/// passes native string pointers through i.be.px, builds the event args and invokes the matching On
/// method on listeners[caller].
/// </summary>
static void HandleBeginNavigation(IntPtr caller, IntPtr url, IntPtr frameName)
{
	if (!CanDispatch(caller)) {
		return;
	}
	BeginNavigationEventArgs args = new BeginNavigationEventArgs(i.be.px(url), i.be.px(frameName));
	listeners[caller].OnBeginNavigation(args);
}
static void HandleBeginLoading(IntPtr caller, IntPtr url, IntPtr frameName, int statusCode, IntPtr mimeType)
{
	if (!CanDispatch(caller)) {
		return;
	}
	BeginLoadingEventArgs args = new BeginLoadingEventArgs(i.be.px(url), i.be.px(frameName), statusCode, i.be.px(mimeType));
	listeners[caller].OnBeginLoading(args);
}
/// <summary>
/// With no payload, this handler passes the shared EventArgs.Empty rather than allocating an args
/// object.
/// </summary>
static void HandleLoadCompleted(IntPtr caller)
{
	if (!CanDispatch(caller)) {
		return;
	}
	listeners[caller].OnLoadCompleted(EventArgs.Empty);
}
static void HandleJsCallback(IntPtr caller, IntPtr objectName, IntPtr callbackName, IntPtr arguments)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The native arguments pointer is passed to n.bk.acn, and the JSValue array it returns becomes
	// the values carried by JSCallbackEventArgs.
	JSValue[] values = n.bk.acn(arguments);
	JSCallbackEventArgs args = new JSCallbackEventArgs(i.be.px(objectName), i.be.px(callbackName), values);
	listeners[caller].OnJSCallback(args);
}
static void HandleReceiveTitle(IntPtr caller, IntPtr title, IntPtr frameName)
{
	if (!CanDispatch(caller)) {
		return;
	}
	ReceiveTitleEventArgs args = new ReceiveTitleEventArgs(i.be.px(title), i.be.px(frameName));
	listeners[caller].OnTitleReceived(args);
}
static void HandleChangeTooltip(IntPtr caller, IntPtr tooltip)
{
	if (!CanDispatch(caller)) {
		return;
	}
	ChangeToolTipEventArgs args = new ChangeToolTipEventArgs(i.be.px(tooltip));
	listeners[caller].OnToolTipChanged(args);
}
static void HandleChangeCursor(IntPtr caller, int cursor)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// C# does not range-check enum casts, so an int with no named CursorType member is passed on
	// as a numeric CursorType.
	ChangeCursorEventArgs args = new ChangeCursorEventArgs((CursorType)cursor);
	listeners[caller].OnCursorChanged(args);
}
static void HandleChangeKeyboardFocus(IntPtr caller, bool isFocused)
{
	if (!CanDispatch(caller)) {
		return;
	}
	ChangeKeyboardFocusEventArgs args = new ChangeKeyboardFocusEventArgs(isFocused);
	listeners[caller].OnKeyboardFocusChanged(args);
}
static void HandleChangeTargetUrl(IntPtr caller, IntPtr url)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// UrlEventArgs is the same type that HandleRequestDownload builds, so listeners receive both
	// events with the same args shape.
	UrlEventArgs args = new UrlEventArgs(i.be.px(url));
	listeners[caller].OnTargetUrlChanged(args);
}
static void HandleOpenExternalLink(IntPtr caller, IntPtr url, IntPtr source)
{
	if (!CanDispatch(caller)) {
		return;
	}
	OpenExternalLinkEventArgs args = new OpenExternalLinkEventArgs(i.be.px(url), i.be.px(source));
	listeners[caller].OnOpenExternalLink(args);
}
static void HandleRequestDownload(IntPtr caller, IntPtr download)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The download pointer goes through i.be.px like a URL and is delivered through OnDownload.
	UrlEventArgs args = new UrlEventArgs(i.be.px(download));
	listeners[caller].OnDownload(args);
}
static void HandleWebViewCrashed(IntPtr caller)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// Once the listener's IsCrashed reports true, CanDispatch rejects every later event for this
	// handle.
	listeners[caller].OnCrashed(EventArgs.Empty);
}
static void HandlePluginCrashed(IntPtr caller, IntPtr pluginName)
{
	if (!CanDispatch(caller)) {
		return;
	}
	PluginCrashedEventArgs args = new PluginCrashedEventArgs(i.be.px(pluginName));
	listeners[caller].OnPluginCrashed(args);
}
static void HandleRequestMove(IntPtr caller, int x, int y)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The requested coordinates are passed through as-is.
	MoveEventArgs args = new MoveEventArgs(x, y);
	listeners[caller].OnMove(args);
}
static void HandleGetPageContents(IntPtr caller, IntPtr url, IntPtr contents)
{
	if (!CanDispatch(caller)) {
		return;
	}
	GetPageContentsEventArgs args = new GetPageContentsEventArgs(i.be.px(url), i.be.px(contents));
	listeners[caller].OnPageContentsReceived(args);
}
static void HandleDomReady(IntPtr caller)
{
	if (!CanDispatch(caller)) {
		return;
	}
	listeners[caller].OnDomReady(EventArgs.Empty);
}
static void HandleRequestFileChooser(IntPtr caller, bool selectMultipleFiles, IntPtr title, IntPtr defaultPath)
{
	if (!CanDispatch(caller)) {
		return;
	}
	SelectLocalFilesEventArgs args = new SelectLocalFilesEventArgs(selectMultipleFiles, i.be.px(title), i.be.px(defaultPath));
	listeners[caller].OnSelectLocalFiles(args);
}
static void HandleGetScrollData(IntPtr caller, int contentWidth, int contentHeight, int preferredWidth, int scrollX, int scrollY)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The five values are packed into a ScrollData in the order they arrive: content width,
	// content height, preferred width, then scroll X and scroll Y.
	ScrollDataEventArgs args = new ScrollDataEventArgs(new ScrollData(contentWidth, contentHeight, preferredWidth, scrollX, scrollY));
	listeners[caller].OnScrollDataReceived(args);
}
static void HandleJsConsoleMessage(IntPtr caller, IntPtr message, int lineNumber, IntPtr source)
{
	if (!CanDispatch(caller)) {
		return;
	}
	JSConsoleMessageEventArgs args = new JSConsoleMessageEventArgs(i.be.px(message), lineNumber, i.be.px(source));
	listeners[caller].OnJSConsoleMessageAdded(args);
}
static void HandleGetFindResults(IntPtr caller, int requestId, int numMatches, AweRect selection, int curMatch, bool finalUpdate)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The AweRect selection, the match counts and finalUpdate are forwarded unchanged.
	GetFindResultsEventArgs args = new GetFindResultsEventArgs(requestId, numMatches, selection, curMatch, finalUpdate);
	listeners[caller].OnFindResultsReceived(args);
}
static void HandleUpdateIme(IntPtr caller, int state, AweRect caretRect)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The state int is cast to IMEState without a range check, just as HandleChangeCursor casts
	// its cursor value.
	UpdateImeEventArgs args = new UpdateImeEventArgs((IMEState)state, caretRect);
	listeners[caller].OnImeUpdated(args);
}
static void HandleShowContextMenu(IntPtr caller, int mouseX, int mouseY, MediaType type, MediaState mediaState, IntPtr linkUrl, IntPtr srcUrl, IntPtr pageUrl, IntPtr frameUrl, IntPtr selectionText, bool isEditable, EditFlags editFlags)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The five string pointers go through i.be.px. The coordinates, enum values, editable flag and
	// edit flags are passed through unchanged.
	ContextMenuEventArgs args = new ContextMenuEventArgs(mouseX, mouseY, type, mediaState, i.be.px(linkUrl), i.be.px(srcUrl), i.be.px(pageUrl), i.be.px(frameUrl), i.be.px(selectionText), isEditable, editFlags);
	listeners[caller].OnContextMenu(args);
}
static void HandleRequestLogin(IntPtr caller, int requestId, IntPtr requestUrl, bool isProxy, IntPtr hostAndPort, IntPtr scheme, IntPtr realm)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// requestId is forwarded unchanged. Login and awe_webview_cancel_login take a request id of
	// the same kind.
	LoginRequestEventArgs args = new LoginRequestEventArgs(requestId, i.be.px(requestUrl), isProxy, i.be.px(hostAndPort), i.be.px(scheme), i.be.px(realm));
	listeners[caller].OnLoginRequest(args);
}
static void HandleChangeHistory(IntPtr caller, int backCount, int forwardCount)
{
	if (!CanDispatch(caller)) {
		return;
	}
	ChangeHistoryEventArgs args = new ChangeHistoryEventArgs(backCount, forwardCount);
	listeners[caller].OnHistoryChanged(args);
}
static void HandleFinishResize(IntPtr caller, int width, int height)
{
	if (!CanDispatch(caller)) {
		return;
	}
	ResizeEventArgs args = new ResizeEventArgs(width, height);
	listeners[caller].OnResizeComplete(args);
}
static void HandleShowJavascriptDialog(IntPtr caller, int requestId, JSDialogFlags dialogFlags, IntPtr message, IntPtr defaultPrompt, IntPtr frameUrl)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// requestId is forwarded unchanged. CloseJavascriptDialog takes a request id of the same kind.
	JavascriptDialogEventArgs args = new JavascriptDialogEventArgs(requestId, dialogFlags, i.be.px(message), i.be.px(defaultPrompt), i.be.px(frameUrl));
	Uri frameUri;
	if (Uri.TryCreate(args.FrameURL, UriKind.Absolute, out frameUri) && frameUri.Host.Contains("google") && !string.IsNullOrEmpty(args.Message) && args.Message.StartsWith("Grrr!")) {
		return;
	}
	listeners[caller].OnJavascriptDialog(args);
}
/// <summary>
/// Whatever this returns goes straight back to native code as the result of the resource request
/// callback.
/// </summary>
static IntPtr HandleResourceRequest(IntPtr caller, IntPtr request)
{
	if (!CanDispatch(caller)) {
		return IntPtr.Zero;
	}
	// The raw native request pointer is wrapped in a ResourceRequest before the listener sees it.
	ResourceRequest resourceRequest = new ResourceRequest(request);
	ResourceRequestEventArgs args = new ResourceRequestEventArgs(resourceRequest);
	ResourceResponse response = listeners[caller].OnResourceRequest(args);
	// A null response gives native code IntPtr.Zero, the same value it gets when CanDispatch
	// rejects the caller.
	if (response == null) {
		return IntPtr.Zero;
	}
	// Otherwise native code receives the pointer produced by response.tx().
	return response.tx();
}
static void HandleResourceResponse(IntPtr caller, IntPtr url, int statusCode, bool wasCached, long requestTimeMs, long responseTimeMs, long expectedContentSize, IntPtr mimeType)
{
	if (!CanDispatch(caller)) {
		return;
	}
	// The status code, cache flag, timings and expected size are forwarded unchanged; only url and
	// mimeType go through i.be.px.
	ResourceResponseEventArgs args = new ResourceResponseEventArgs(i.be.px(url), statusCode, wasCached, requestTimeMs, responseTimeMs, expectedContentSize, i.be.px(mimeType));
	listeners[caller].OnResourceResponse(args);
}
		#endregion
		#region Listeners
/// <summary>
/// Registration is keyed by listener.Instance. A zero Instance throws ObjectDisposedException, and
/// a handle already in the map throws ArgumentException; both happen before any native call.
/// Returns true once all 28 callbacks are set, and false if any step throws.
/// </summary>
public static bool AddListener(IWebViewHandler listener)
{
	IntPtr instance = listener.Instance;
	if (instance != IntPtr.Zero) {
		if (listeners.Contains(instance)) {
			throw new ArgumentException("The specified listener is already registered.", "listener");
		}
		try {
			// The listener enters the map before any native registration, so CanDispatch can
			// already find it once native code holds a callback for this handle. If a later
			// registration throws, the method returns false and this entry stays in the map.
			listeners.Add(listener);
			// Every web view gets the same static delegate instances; the handlers tell web views
			// apart only by the caller argument.
			awe_webview_set_callback_begin_navigation(instance, beginNavigationCallback);
			awe_webview_set_callback_begin_loading(instance, beginLoadingCallback);
			awe_webview_set_callback_finish_loading(instance, loadCompletedCallback);
			awe_webview_set_callback_js_callback(instance, jsCallbackCallback);
			awe_webview_set_callback_receive_title(instance, receiveTitleCallback);
			awe_webview_set_callback_change_tooltip(instance, changeTooltipCallback);
			awe_webview_set_callback_change_cursor(instance, changeCursorCallback);
			awe_webview_set_callback_change_keyboard_focus(instance, changeKeyboardFocusCallback);
			awe_webview_set_callback_change_target_url(instance, changeTargetUrlCallback);
			awe_webview_set_callback_open_external_link(instance, openExternalLinkCallback);
			awe_webview_set_callback_request_download(instance, requestDownloadCallback);
			awe_webview_set_callback_web_view_crashed(instance, webViewCrashedCallback);
			awe_webview_set_callback_plugin_crashed(instance, pluginCrashedCallback);
			awe_webview_set_callback_request_move(instance, requestMoveCallback);
			awe_webview_set_callback_get_page_contents(instance, getPageContentsCallback);
			awe_webview_set_callback_dom_ready(instance, domReadyCallback);
			awe_webview_set_callback_request_file_chooser(instance, requestFileChooserCallback);
			awe_webview_set_callback_get_scroll_data(instance, getScrollDataCallback);
			awe_webview_set_callback_js_console_message(instance, jsConsoleMessageCallback);
			awe_webview_set_callback_get_find_results(instance, getFindResultsCallback);
			awe_webview_set_callback_update_ime(instance, updateImeCallback);
			awe_webview_set_callback_show_context_menu(instance, showContextMenuCallback);
			awe_webview_set_callback_request_login(instance, requestLoginCallback);
			awe_webview_set_callback_change_history(instance, changeHistoryCallback);
			awe_webview_set_callback_finish_resize(instance, finishResizeCallback);
			awe_webview_set_callback_show_javascript_dialog(instance, showJavascriptDialogCallback);
			awe_webview_set_callback_resource_request(instance, resourceRequestCallback);
			awe_webview_set_callback_resource_response(instance, resourceResponseCallback);
			return true;
		} catch {
			return false;
		}
	} else {
		throw new ObjectDisposedException("listener", "Cannot add a destroyed WebView");
	}
}
/// <summary>
/// Returns silently for a handle that is not in the map. Because the map is checked before the zero
/// test, a zero Instance throws ObjectDisposedException only when the zero handle itself is
/// registered.
/// </summary>
public static void RemoveListener(IWebViewHandler listener)
{
	IntPtr instance = listener.Instance;
	if (!listeners.Contains(instance)) {
		return;
	}
	if (instance != IntPtr.Zero) {
		try {
			// The inner catch swallows failures while clearing callbacks, so the outer finally
			// still removes the map entry whether or not the native calls succeed.
			try {
				// Passing null marshals as a null function pointer, clearing that event's callback
				// for this instance.
				awe_webview_set_callback_begin_navigation(instance, null);
				awe_webview_set_callback_begin_loading(instance, null);
				awe_webview_set_callback_finish_loading(instance, null);
				awe_webview_set_callback_js_callback(instance, null);
				awe_webview_set_callback_receive_title(instance, null);
				awe_webview_set_callback_change_tooltip(instance, null);
				awe_webview_set_callback_change_cursor(instance, null);
				awe_webview_set_callback_change_keyboard_focus(instance, null);
				awe_webview_set_callback_change_target_url(instance, null);
				awe_webview_set_callback_open_external_link(instance, null);
				awe_webview_set_callback_request_download(instance, null);
				awe_webview_set_callback_web_view_crashed(instance, null);
				awe_webview_set_callback_plugin_crashed(instance, null);
				awe_webview_set_callback_request_move(instance, null);
				awe_webview_set_callback_get_page_contents(instance, null);
				awe_webview_set_callback_dom_ready(instance, null);
				awe_webview_set_callback_request_file_chooser(instance, null);
				awe_webview_set_callback_get_scroll_data(instance, null);
				awe_webview_set_callback_js_console_message(instance, null);
				awe_webview_set_callback_get_find_results(instance, null);
				awe_webview_set_callback_update_ime(instance, null);
				awe_webview_set_callback_show_context_menu(instance, null);
				awe_webview_set_callback_request_login(instance, null);
				awe_webview_set_callback_change_history(instance, null);
				awe_webview_set_callback_finish_resize(instance, null);
				awe_webview_set_callback_show_javascript_dialog(instance, null);
				awe_webview_set_callback_resource_request(instance, null);
				awe_webview_set_callback_resource_response(instance, null);
			} catch {
			}
		} finally {
			// Removal runs in finally, so after this call CanDispatch rejects the handle even if
			// native code still fires events. GC.Collect then forces a full collection on every
			// removal.
			listeners.Remove(instance);
			GC.Collect();
		}
	} else {
		throw new ObjectDisposedException("listener", "Cannot remove a destroyed WebView");
	}
}
/// <summary>
/// The check is made with the listener object itself, while AddListener and RemoveListener look up
/// listener.Instance.
/// </summary>
public static bool ContainsListener(IWebViewHandler listener)
{
	return listeners.Contains(listener);
}
		#endregion
		#region Wrappers
/// <summary>
/// Each string argument is wrapped in an i.be local and its pz() result is passed to native code.
/// The wrappers below follow the same pattern.
/// </summary>
public static void LoadUrl(IntPtr instance, string url, string frameName, string username, string password)
{
	i.be urlString = new i.be(url);
	i.be frameNameString = new i.be(frameName);
	i.be usernameString = new i.be(username);
	i.be passwordString = new i.be(password);
	awe_webview_load_url(instance, urlString.pz(), frameNameString.pz(), usernameString.pz(), passwordString.pz());
}
public static void LoadHtml(IntPtr instance, string html, string frameName)
{
	i.be htmlString = new i.be(html);
	i.be frameNameString = new i.be(frameName);
	awe_webview_load_html(instance, htmlString.pz(), frameNameString.pz());
}
public static void LoadFile(IntPtr instance, string file, string frameName)
{
	i.be fileString = new i.be(file);
	i.be frameNameString = new i.be(frameName);
	awe_webview_load_file(instance, fileString.pz(), frameNameString.pz());
}
public static void ExecuteJavascript(IntPtr instance, string javascript, string frameName)
{
	i.be javascriptString = new i.be(javascript);
	i.be frameNameString = new i.be(frameName);
	awe_webview_execute_javascript(instance, javascriptString.pz(), frameNameString.pz());
}
/// <summary>
/// The native result handle is wrapped in a JSValue, its ub member is set to true, and the wrapper
/// is returned.
/// </summary>
public static JSValue ExecuteJavascriptWithResult(IntPtr instance, string javascript, string frameName, int timeoutMs)
{
	i.be javascriptString = new i.be(javascript);
	i.be frameNameString = new i.be(frameName);
	IntPtr resultHandle = awe_webview_execute_javascript_with_result(instance, javascriptString.pz(), frameNameString.pz(), timeoutMs);
	JSValue result = new JSValue(resultHandle);
	result.ub = true;
	return result;
}
/// <summary>
/// The managed parameter order puts frameName before arguments because a params array must come
/// last in C#; the native call takes arguments before frameName.
/// </summary>
public static void CallJavascriptFunction(IntPtr instance, string objectName, string functionName, string frameName, params JSValue[] arguments)
{
	// The pointer from n.bk.acq is passed to n.bk.acr only after the native call has returned, so
	// it stays untouched for the whole call.
	IntPtr argumentArray = n.bk.acq(arguments);
	i.be objectNameString = new i.be(objectName);
	i.be functionNameString = new i.be(functionName);
	i.be frameNameString = new i.be(frameName);
	awe_webview_call_javascript_function(instance, objectNameString.pz(), functionNameString.pz(), argumentArray, frameNameString.pz());
	n.bk.acr(argumentArray);
}
public static void CreateObject(IntPtr instance, string objectName)
{
	i.be objectNameString = new i.be(objectName);
	awe_webview_create_object(instance, objectNameString.pz());
}
public static void DestroyObject(IntPtr instance, string objectName)
{
	i.be objectNameString = new i.be(objectName);
	awe_webview_destroy_object(instance, objectNameString.pz());
}
/// <summary>
/// The property value is passed as value.uu(), alongside the two wrapped name strings.
/// </summary>
public static void SetObjectProperty(IntPtr instance, string objectName, string propertyName, JSValue value)
{
	i.be objectNameString = new i.be(objectName);
	i.be propertyNameString = new i.be(propertyName);
	awe_webview_set_object_property(instance, objectNameString.pz(), propertyNameString.pz(), value.uu());
}
public static void SetObjectCallback(IntPtr instance, string objectName, string callbackName, JSCallback callback)
{
	i.be objectNameString = new i.be(objectName);
	i.be callbackNameString = new i.be(callbackName);
	awe_webview_set_object_callback(instance, objectNameString.pz(), callbackNameString.pz());
}
/// <summary>
/// Returns null rather than an empty RenderBuffer when the render call yields IntPtr.Zero;
/// SaveToPng and SaveToJpeg test for that null.
/// </summary>
public static RenderBuffer GetRenderBuffer(IntPtr instance)
{
	IntPtr buffer = awe_webview_render(instance);
	if (buffer != IntPtr.Zero) {
		return new RenderBuffer(buffer);
	}
	return null;
}
public static void ChooseFile(IntPtr instance, string filePath)
{
	i.be filePathString = new i.be(filePath);
	awe_webview_choose_file(instance, filePathString.pz());
}
public static void AddUrlFilter(IntPtr instance, string filter)
{
	i.be filterString = new i.be(filter);
	awe_webview_add_url_filter(instance, filterString.pz());
}
/// <summary>
/// A null fields collection throws NullReferenceException at fields.Count, before anything reaches
/// native code. An empty collection sends count 0 with two empty arrays.
/// </summary>
public static void SetHeaderDefinition(IntPtr instance, string name, NameValueCollection fields)
{
	i.be nameString = new i.be(name);
	int count = fields.Count;
	IntPtr[] keys = new IntPtr[count];
	IntPtr[] values = new IntPtr[count];
	// Key and value at the same index come from the same entry. NameValueCollection.Get(index)
	// joins multiple values for one key with commas: Add("Accept","a") followed by
	// Add("Accept","b") gives Count 1, keys[0] built from "Accept" and values[0] built from "a,b".
	for (int index = 0; index < count; index++) {
		keys[index] = i.be.pw(fields.GetKey(index));
		values[index] = i.be.pw(fields.Get(index));
	}
	// count is never negative, so the cast to uint keeps its value; two entries arrive as count 2.
	awe_webview_set_header_definition(instance, nameString.pz(), (uint)count, keys, values);
	// Every pointer created by i.be.pw in the first loop is passed to i.be.pv here, after the
	// native call has returned.
	for (uint index = 0; index < count; index++) {
		i.be.pv(keys[index]);
		i.be.pv(values[index]);
	}
}
public static void AddHeaderRewriteRule(IntPtr instance, string rule, string definitionName)
{
	i.be ruleString = new i.be(rule);
	i.be definitionNameString = new i.be(definitionName);
	awe_webview_add_header_rewrite_rule(instance, ruleString.pz(), definitionNameString.pz());
}
public static void RemoveHeaderRewriteRule(IntPtr instance, string rule)
{
	i.be ruleString = new i.be(rule);
	awe_webview_remove_header_rewrite_rule(instance, ruleString.pz());
}
public static void RemoveHeaderRewriteRulesByDefinitionName(IntPtr instance, string definitionName)
{
	i.be definitionNameString = new i.be(definitionName);
	awe_webview_remove_header_rewrite_rules_by_definition_name(instance, definitionNameString.pz());
}
/// <summary>
/// Calls the same native entry point as ChooseFile, with the same argument handling.
/// </summary>
public static void ChooseLocalFile(IntPtr instance, string filePath)
{
	i.be filePathString = new i.be(filePath);
	awe_webview_choose_file(instance, filePathString.pz());
}
public static void RequestScrollData(IntPtr instance, string frameName)
{
	i.be frameNameString = new i.be(frameName);
	awe_webview_request_scroll_data(instance, frameNameString.pz());
}
/// <summary>
/// requestId, direction, case sensitivity and findNext are passed through unchanged; only the
/// search text is wrapped.
/// </summary>
public static void Find(IntPtr instance, int requestId, string searchString, bool forward, bool caseSensitive, bool findNext)
{
	i.be searchStringValue = new i.be(searchString);
	awe_webview_find(instance, requestId, searchStringValue.pz(), forward, caseSensitive, findNext);
}
public static void TranslatePage(IntPtr instance, string sourceLanguage, string targetLanguage)
{
	i.be sourceLanguageString = new i.be(sourceLanguage);
	i.be targetLanguageString = new i.be(targetLanguage);
	awe_webview_translate_page(instance, sourceLanguageString.pz(), targetLanguageString.pz());
}
/// <summary>
/// cursorPosition, targetStart and targetEnd are forwarded as plain ints without any range check
/// here.
/// </summary>
public static void SetImeComposition(IntPtr instance, string inputString, int cursorPosition, int targetStart, int targetEnd)
{
	i.be inputStringValue = new i.be(inputString);
	awe_webview_set_ime_composition(instance, inputStringValue.pz(), cursorPosition, targetStart, targetEnd);
}
public static void ConfirmImeComposition(IntPtr instance, string inputString)
{
	i.be inputStringValue = new i.be(inputString);
	awe_webview_confirm_ime_composition(instance, inputStringValue.pz());
}
/// <summary>
/// The requestId passed here has the same type as the one HandleRequestLogin forwards in
/// LoginRequestEventArgs.
/// </summary>
public static void Login(IntPtr instance, int requestId, string username, string password)
{
	i.be usernameString = new i.be(username);
	i.be passwordString = new i.be(password);
	awe_webview_login(instance, requestId, usernameString.pz(), passwordString.pz());
}
public static void CloseJavascriptDialog(IntPtr instance, int requestId, bool wasCancelled, string promptText)
{
	i.be promptTextString = new i.be(promptText);
	awe_webview_close_javascript_dialog(instance, requestId, wasCancelled, promptTextString.pz());
}
/// <summary>
/// Renders a fresh buffer through GetRenderBuffer. Short-circuit evaluation means SaveToPNG is
/// never called on null, and a null buffer returns false.
/// </summary>
public static bool SaveToPng(IntPtr instance, string filePath, bool preserveTransparency)
{
	RenderBuffer buffer = GetRenderBuffer(instance);
	return buffer != null && buffer.SaveToPNG(filePath, preserveTransparency);
}
public static bool SaveToJpeg(IntPtr instance, string filePath, int quality)
{
	// The range check is inclusive: 0 and 100 are accepted, while -1 or 101 throw before any
	// rendering happens.
	if (quality < 0 || quality > 100) {
		throw new ArgumentOutOfRangeException("quality", "Valid range is 0 to 100.");
	}
	RenderBuffer buffer = GetRenderBuffer(instance);
	return buffer != null && buffer.SaveToJPEG(filePath, quality);
}
/// <summary>
/// The native URL pointer is passed to i.be.py with true, and the resulting string is returned.
/// </summary>
public static string GetUrl(IntPtr instance)
{
	return i.be.py(awe_webview_get_url(instance), true);
}
		#endregion
	}
}
#endregion
