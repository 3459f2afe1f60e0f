/*
 * Maps each Type to one registered object and hands it back on exact-type lookup, serving as the
 * default IApplication. AddInterface fills the map and GetObject reads it. Dispose disposes every
 * IDisposable value and drops the map, after which both other methods throw
 * ObjectDisposedException.
 */
using System;
using System.Collections.Generic;

namespace melveLia.pApplication
{
    public class DefaultApplication : IApplication
    {
        private Dictionary<Type, Object> Interfaces;       
        
        public DefaultApplication()
		{
            Interfaces = new Dictionary<Type, Object>();        
        }

        public void Dispose()
        {
            if (Interfaces != null)
            {
                 foreach (KeyValuePair<Type, Object> dictEntry in Interfaces)
			    {
			         if (dictEntry.Value is IDisposable)
			         {
			             ((IDisposable)dictEntry.Value).Dispose();
			         }
			    }
                Interfaces.Clear();
                // Nulling the map marks the instance as disposed and makes a second Dispose call
                // do nothing.
                Interfaces = null;
            }
        }


        public void AddInterface(Type type, Object ifc)
        {
            if (Interfaces == null)
            {
                throw new ObjectDisposedException("DefaultApplication");
            }

            if (type == null)
            {
                throw new NullReferenceException("type");
            }

            if (ifc == null)
            {
                throw new NullReferenceException("ifc");
            }

            // Only one object is allowed per Type; registering the same Type again throws instead
            // of replacing the first object.
            if (Interfaces.ContainsKey(type))
            {
                throw new Exception("Interface already registered: " + type.ToString());
            }
            
            Interfaces.Add(type, ifc);
        }


        public Object GetObject(Type objectType)
        {
            if (Interfaces == null)
            {
                throw new ObjectDisposedException("DefaultApplication");
            }

            // Keys match exactly: an object added under typeof(Foo) is not found by typeof(IFoo),
            // even if Foo implements IFoo.
            if (!Interfaces.ContainsKey(objectType))
            {
                return null;
            }
            
            return Interfaces[objectType];            
        }
        
        
    }
}
