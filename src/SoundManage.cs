using UnityEngine;
/// <summary>
/// Empty subclass for the sound effects; all behaviour comes from SoundBase.
/// </summary>
public class SoundManage : SoundBase
{

}
