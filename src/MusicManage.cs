/*
 * A music player type that adds nothing to SoundBase's inherited behaviour.
 */
using UnityEngine;
public class MusicManage : SoundBase
{

}
