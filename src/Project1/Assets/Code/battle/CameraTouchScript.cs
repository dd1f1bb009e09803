/// <summary>
/// 战斗相机 (battleCamera) 上的拖动转动视角; 旋转模型时 RotateModelCamera 会暂时关闭它
/// </summary>
public class CameraTouchScript : CameraDragRotate
{
}
