using AssemblyCSharp;

// AI副本里的图标按钮
public class InlayButtonForAIFuBen : CustomInlayButton
{
}
