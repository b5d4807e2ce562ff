// Stand-in headless del motor Unity (no es Unity): física 2D sencilla. Un Rigidbody2D sin
// restricciones cae por la gravedad; al primer solape de su caja con otro collider sólido bajo su
// centro ambos reciben OnCollisionEnter2D y el cuerpo queda quieto; si su centro queda fuera del
// ancho del soporte, vuelca y sigue cayendo. Con un trigger se envía OnTriggerEnter2D.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezePosition = 3,
        FreezeRotation = 4,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        public RigidbodyConstraints2D constraints;
        public Vector2 velocity;
        [NoCopiar] internal bool mReposo;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        // Media extensión en el mundo: el tamaño por la escala del objeto.
        internal Vector2 Extension()
        {
            Vector3 escala = transform.lossyScale;
            return new Vector2(Math.Abs(size.x * escala.x) / 2f, Math.Abs(size.y * escala.y) / 2f);
        }

        internal bool EnCaida()
        {
            Rigidbody2D cuerpo = GetComponent<Rigidbody2D>();
            // Any constraint, even FreezeRotation alone, stops a body from falling here. In Unity,
            // only a frozen Y position stops it falling.
            return cuerpo != null && !cuerpo.mReposo && cuerpo.constraints == RigidbodyConstraints2D.None && isActiveAndEnabled;
        }

        internal bool Solapa(BoxCollider2D otro)
        {
            Vector3 a = transform.position, b = otro.transform.position;
            Vector2 ea = Extension(), eb = otro.Extension();
            return Math.Abs(a.x - b.x) < ea.x + eb.x && Math.Abs(a.y - b.y) < ea.y + eb.y;
        }
    }

    /// <summary>
    /// Only gameObject is filled in. Unity's Collision2D also gives the collider, the contact
    /// points and the relative velocity.
    /// </summary>
    public class Collision2D
    {
        public GameObject gameObject;
    }

    internal static class Fisica
    {
        public const float Gravedad = 9.81f;
        internal static List<BoxCollider2D> sCajas = new List<BoxCollider2D>();
        internal static HashSet<(Collider2D, Collider2D)> sContactos = new HashSet<(Collider2D, Collider2D)>();

        internal static void Paso(float delta)
        {
            sCajas.RemoveAll(c => c.mDestruido);
            if (!sCajas.Any(c => c.EnCaida()))
            {
                return;
            }
            List<BoxCollider2D> cajas = sCajas.Where(c => c.isActiveAndEnabled).ToList();
            foreach (BoxCollider2D caja in cajas)
            {
                if (!caja.EnCaida())
                {
                    continue;
                }
                Rigidbody2D cuerpo = caja.GetComponent<Rigidbody2D>();
                cuerpo.velocity = new Vector2(cuerpo.velocity.x, cuerpo.velocity.y - Gravedad * delta);
                caja.transform.position = caja.transform.position + new Vector3(cuerpo.velocity.x * delta, cuerpo.velocity.y * delta, 0);
                foreach (BoxCollider2D otra in cajas)
                {
                    if (otra.gameObject == caja.gameObject || !otra.isActiveAndEnabled || !caja.Solapa(otra))
                    {
                        continue;
                    }
                    if (otra.isTrigger || caja.isTrigger)
                    {
                        // Each pair gets OnTriggerEnter2D once, until the contacts are cleared on
                        // reset or scene load, and no OnTriggerExit2D is sent here. Unity sends
                        // the enter message again after the pair separates and meets anew.
                        if (sContactos.Add((caja, otra)))
                        {
                            Enviar(otra.gameObject, "OnTriggerEnter2D", caja);
                            Enviar(caja.gameObject, "OnTriggerEnter2D", otra);
                        }
                    }
                    else if (!cuerpo.mReposo && Math.Abs(caja.transform.position.x - otra.transform.position.x) <= otra.Extension().x)
                    {
                        cuerpo.mReposo = true;
                        cuerpo.velocity = new Vector2(0, 0);
                        Enviar(caja.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = otra.gameObject });
                        Enviar(otra.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = caja.gameObject });
                    }
                }
            }
        }

        private static void Enviar(GameObject g, string mensaje, object argumento)
        {
            foreach (MonoBehaviour b in g.mComponentes.OfType<MonoBehaviour>().ToList())
            {
                Motor.Enviar(b, mensaje, argumento);
            }
        }
    }
}
