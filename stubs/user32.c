/*
 * Stand-in for the two user32.dll functions that DataSetupControl imports (PostMessage, GetFocus).
 * Mono has no user32; its DllImport finds this libuser32.so beside the library. Both calls pass on
 * to Mono's own window system, System.Windows.Forms.XplatUI, through Mono's embedding API, whose
 * functions the mono executable exports.
 */
#include <stdint.h>

typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;

extern MonoImage *mono_image_loaded(const char *name);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

static MonoMethod *xplatui_method(const char *name, int param_count)
{
    MonoImage *image = mono_image_loaded("System.Windows.Forms");
    MonoClass *klass = image ? mono_class_from_name(image, "System.Windows.Forms", "XplatUI") : 0;
    return klass ? mono_class_get_method_from_name(klass, name, param_count) : 0;
}

int PostMessage(void *hWnd, uint32_t msg, int32_t wParam, int32_t lParam)
{
    MonoMethod *method = xplatui_method("PostMessage", 4);
    MonoObject *exc = 0;
    intptr_t w = wParam, l = lParam;
    void *args[4] = { &hWnd, &msg, &w, &l };
    MonoObject *result;
    if (!method)
        return 0;
    result = mono_runtime_invoke(method, 0, args, &exc);
    return !exc && result && *(uint8_t *)mono_object_unbox(result);
}

void *GetFocus(void)
{
    MonoMethod *method = xplatui_method("GetFocus", 0);
    MonoObject *exc = 0;
    MonoObject *result;
    if (!method)
        return 0;
    result = mono_runtime_invoke(method, 0, 0, &exc);
    return !exc && result ? *(void **)mono_object_unbox(result) : 0;
}
