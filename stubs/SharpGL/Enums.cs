// Stand-in for the three SharpGL enums that the OpenGLView designer code names.
namespace SharpGL
{
    public enum RenderContextType
    {
        DIBSection,
        NativeWindow,
        HiddenWindow,
        FBO
    }

    public enum RenderTrigger
    {
        TimerBased,
        Manual
    }
}

namespace SharpGL.Version
{
    public enum OpenGLVersion
    {
        OpenGL2_1,
        OpenGL3_0,
        OpenGL3_1,
        OpenGL3_2,
        OpenGL3_3,
        OpenGL4_0
    }
}
