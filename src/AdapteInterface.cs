/*
 * Helpers on a Sprite subclass that shift a Transform along one axis by a given amount. They work
 * either in world space through position or relative to the parent through localPosition, and
 * leave the other two axes unchanged.
 */
using UnityEngine;

public class AdapteInterface : Sprite {

        public void Adaptation()
        {

        }

        //Y
        public void MoveBy(Transform Obj, float byNum)
        {
            // Example: position (1, 2, 0) with byNum 0.5 becomes (1, 2.5, 0).
            Obj.position = new Vector3(Obj.position.x, Obj.position.y + byNum, Obj.position.z);
        }
        //X
        public void MoveBx(Transform Obj, float bxNum)
        {
            Obj.position = new Vector3(Obj.position.x + bxNum, Obj.position.y, Obj.position.z);
        }

        /*
         * 本地坐标
         */
        public void MoveLocalBx(Transform Obj, float bxNum)
        {
            Obj.localPosition = new Vector3(Obj.localPosition.x + bxNum, Obj.localPosition.y, Obj.localPosition.z);
        }

        public void MoveLocalBy(Transform Obj, float byNum)
        {
            Obj.localPosition = new Vector3(Obj.localPosition.x, Obj.localPosition.y + byNum, Obj.localPosition.z);
        }

        /// <summary>
        /// Declares a new Dispose that hides the inherited one and forwards to the base class
        /// version.
        /// </summary>
        public void Dispose()
        {
            base.Dispose();
        }
}
