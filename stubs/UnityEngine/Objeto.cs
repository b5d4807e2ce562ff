// Stand-in headless del motor Unity (no es Unity): objetos, jerarquía y componentes con la
// semántica que usan los scripts de src/. Lo pone en marcha el Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Campo del motor que Instantiate no copia (enlaces de jerarquía, estado de ejecución).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NoCopiarAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        [NoCopiar] private string mNombre;
        [NoCopiar] internal bool mDestruido;
        [NoCopiar] internal long mOrden = Motor.sContador++;

        public virtual string name
        {
            get { return mNombre; }
            set { mNombre = value; }
        }

        // "Fake null" de Unity: un objeto destruido se compara igual a null.
        internal static bool EsNulo(Object o)
        {
            return (object)o == null || o.mDestruido;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = EsNulo(a), bn = EsNulo(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !EsNulo(o);
        }

        public override bool Equals(object o)
        {
            return ReferenceEquals(this, o) || (o == null && mDestruido);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            return Motor.Clonar(original, null, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Motor.Clonar(original, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Motor.Clonar(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Motor.Clonar(original, position, rotation);
        }

        /// <summary>
        /// Como en Unity, la destrucción se hace al final del frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!EsNulo(o))
            {
                Motor.sDestruir.Add(o);
            }
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
        /// is not defined is assigned.
        /// </summary>
        public string tag = "Untagged";
        [NoCopiar] internal bool mActivo = true;
        [NoCopiar] internal bool mEsAsset;
        [NoCopiar] internal List<Component> mComponentes = new List<Component>();
        [NoCopiar] private RectTransform mTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string nombre)
        {
            name = nombre;
            mEsAsset = Motor.sModoAsset;
            // Every GameObject here gets a RectTransform, even outside a canvas, unlike Unity,
            // where a plain GameObject gets an ordinary Transform.
            mTransform = new RectTransform();
            Enlazar(mTransform);
            if (!mEsAsset)
            {
                Motor.sRaices.Add(this);
            }
        }

        public Transform transform
        {
            get { return mTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return mActivo; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!mActivo || mDestruido)
                {
                    return false;
                }
                return mTransform.mPadre == null || mTransform.mPadre.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool valor)
        {
            if (valor == mActivo)
            {
                return;
            }
            bool antes = activeInHierarchy;
            mActivo = valor;
            if (mEsAsset)
            {
                return;
            }
            if (antes && !valor)
            {
                Motor.AlDesactivar(this);
            }
            else if (!antes && activeInHierarchy)
            {
                Motor.AlActivar(this);
            }
        }

        internal void Enlazar(Component c)
        {
            c.mGameObject = this;
            mComponentes.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type tipo)
        {
            Component c = (Component)Activator.CreateInstance(tipo, true);
            Enlazar(c);
            Motor.AlCrearComponente(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponentes)
            {
                if (c is T t && !c.mDestruido)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            List<T> lista = new List<T>();
            Buscar(lista, true);
            return lista.Count > 0 ? lista[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> lista = new List<T>();
            Buscar(lista, false);
            return lista.ToArray();
        }

        // En profundidad, el propio objeto primero, solo objetos activos.
        private bool Buscar<T>(List<T> lista, bool soloUno)
        {
            if (!activeInHierarchy)
            {
                return false;
            }
            foreach (Component c in mComponentes)
            {
                if (c is T t && !c.mDestruido)
                {
                    lista.Add(t);
                    if (soloUno)
                    {
                        return true;
                    }
                }
            }
            foreach (Transform hijo in mTransform.mHijos)
            {
                if (hijo.gameObject.Buscar(lista, soloUno) && soloUno)
                {
                    return true;
                }
            }
            return false;
        }

        public static GameObject Find(string nombre)
        {
            // The name is compared as a whole, so a name containing '/' is not read as a hierarchy
            // path the way Unity's GameObject.Find reads it.
            return Motor.Buscar(g => g.name == nombre);
        }

        public static GameObject FindGameObjectWithTag(string etiqueta)
        {
            return Motor.Buscar(g => g.tag == etiqueta);
        }
    }

    public class Component : Object
    {
        [NoCopiar] internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        /// <summary>
        /// Read-only in this stub, unlike Unity, where Component.tag can also be set.
        /// </summary>
        public string tag
        {
            get { return mGameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && !mDestruido && mGameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NoCopiar] internal bool mAwakeHecho;
        [NoCopiar] internal bool mStartHecho;

        public Coroutine StartCoroutine(IEnumerator rutina)
        {
            return Motor.IniciarCorrutina(this, rutina);
        }

        public void StopCoroutine(Coroutine corrutina)
        {
            if (corrutina != null)
            {
                corrutina.mFin = true;
            }
        }

        public void Invoke(string metodo, float retardo)
        {
            Motor.sInvocaciones.Add(new Invocacion(this, metodo, Motor.sTiempo + retardo, -1f));
        }

        public void InvokeRepeating(string metodo, float retardo, float periodo)
        {
            Motor.sInvocaciones.Add(new Invocacion(this, metodo, Motor.sTiempo + retardo, periodo));
        }

        public void CancelInvoke(string metodo)
        {
            Motor.sInvocaciones.RemoveAll(i => i.mDueno == this && i.mMetodo == metodo);
        }

        public static void print(object mensaje)
        {
            Debug.Log(mensaje);
        }
    }

    public class Transform : Component
    {
        [NoCopiar] internal Transform mPadre;
        [NoCopiar] internal List<Transform> mHijos = new List<Transform>();
        private Vector3 mPosicionLocal;
        private Vector3 mEscalaLocal = new Vector3(1, 1, 1);
        private Quaternion mRotacion = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return mPosicionLocal; }
            set { mPosicionLocal = value; }
        }

        public Vector3 position
        {
            // Adds the parent's world position to the local one and ignores the parent's rotation
            // and scale, unlike Unity, which applies the parent's full transform.
            get { return mPadre == null ? mPosicionLocal : mPadre.position + mPosicionLocal; }
            set { mPosicionLocal = mPadre == null ? value : value - mPadre.position; }
        }

        public Vector3 localScale
        {
            get { return mEscalaLocal; }
            set { mEscalaLocal = value; }
        }

        public Vector3 lossyScale
        {
            get { return mPadre == null ? mEscalaLocal : Vector3.Scale(mPadre.lossyScale, mEscalaLocal); }
        }

        public Quaternion rotation
        {
            // A single stored rotation that the parent never affects, unlike Unity, where rotation
            // is the world rotation composed from the parent's rotation and localRotation.
            get { return mRotacion; }
            set { mRotacion = value; }
        }

        public Transform parent
        {
            get { return mPadre; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return mHijos.Count; }
        }

        public Transform GetChild(int indice)
        {
            return mHijos[indice];
        }

        /// <summary>
        /// Conserva la posición y la escala en el mundo, como Unity.
        /// </summary>
        public void SetParent(Transform padre)
        {
            Vector3 posicion = position;
            Vector3 escala = lossyScale;
            Colgar(padre);
            position = posicion;
            Vector3 escalaPadre = padre == null ? new Vector3(1, 1, 1) : padre.lossyScale;
            mEscalaLocal = new Vector3(Dividir(escala.x, escalaPadre.x), Dividir(escala.y, escalaPadre.y), Dividir(escala.z, escalaPadre.z));
        }

        private static float Dividir(float a, float b)
        {
            return b == 0 ? a : a / b;
        }

        internal void Colgar(Transform padre)
        {
            if (mPadre != null)
            {
                mPadre.mHijos.Remove(this);
            }
            else
            {
                Motor.sRaices.Remove(gameObject);
            }
            mPadre = padre;
            if (padre != null)
            {
                padre.mHijos.Add(this);
            }
            else if (!gameObject.mEsAsset)
            {
                Motor.sRaices.Add(gameObject);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }
    }
}
