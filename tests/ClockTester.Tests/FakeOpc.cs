using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace ClockTester.Tests
{
    /// <summary>
    /// Presents a plain fake as one of the project's OPCAutomation interfaces. Those carry
    /// TypeIdentifier, so no other assembly can name them; each call goes to the fake's member of
    /// the same name, and an interface that a member returns is presented the same way.
    /// </summary>
    class OpcProxy : RealProxy
    {
        private readonly object fake;

        private OpcProxy(object fake, Type opcInterface) : base(opcInterface)
        {
            this.fake = fake;
        }

        /// <summary>
        /// Sets one of Cognex's static OPC fields (m_oServer, m_oGroups, m_oGroup) to the fake.
        /// </summary>
        public static void Set(string cognexField, object fake)
        {
            FieldInfo field = typeof(Cognex).GetField(cognexField);
            field.SetValue(null, fake == null ? null : Present(fake, field.FieldType));
        }

        static object Present(object fake, Type opcInterface)
        {
            return new OpcProxy(fake, opcInterface).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            MethodInfo method = (MethodInfo)call.MethodBase;
            object[] args = call.Args;
            object result = fake.GetType().GetMethod(method.Name).Invoke(fake, args);
            if (result != null && method.ReturnType.IsInterface && !method.ReturnType.IsInstanceOfType(result))
            {
                result = Present(result, method.ReturnType);
            }
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// An OPC item whose value the test sets, or computes on each read.
    /// </summary>
    class FakeItem
    {
        public string ItemID;
        public int ClientHandle;
        public object Value;
        public Func<object> OnRead;
        public readonly List<object> Written = new List<object>();

        /// <summary>
        /// OPCAccessRights: 1 readable, 2 writable.
        /// </summary>
        public int AccessRights { get; set; } = 3;

        public void Read(short Source, out object Value, out object Quality, out object TimeStamp)
        {
            Value = OnRead != null ? OnRead() : this.Value;
            Quality = 192;
            TimeStamp = DateTime.Now;
        }

        public void Write(object Value)
        {
            Written.Add(Value);
            this.Value = Value;
        }
    }

    /// <summary>
    /// A group that is also its own OPCItems collection, whose items are found by their 1-based
    /// position, as an OPC server finds them.
    /// </summary>
    class FakeGroup
    {
        public readonly List<FakeItem> Items = new List<FakeItem>();

        public FakeGroup(int itemCount = 0)
        {
            for (int i = 0; i < itemCount; i++)
            {
                Items.Add(new FakeItem());
            }
        }

        public FakeItem At(int position)
        {
            return Items[position - 1];
        }

        public object get_OPCItems()
        {
            return this;
        }

        public object Item(object ItemSpecifier)
        {
            return At(Convert.ToInt32(ItemSpecifier));
        }

        public object AddItem(string ItemID, int ClientHandle)
        {
            FakeItem item = new FakeItem { ItemID = ItemID, ClientHandle = ClientHandle };
            Items.Add(item);
            return item;
        }
    }

    class FakeGroups
    {
        public readonly List<FakeGroup> Added = new List<FakeGroup>();
        public int RemoveAllCalls;

        public bool DefaultGroupIsActive { get; set; }

        public int DefaultGroupUpdateRate { get; set; }

        public float DefaultGroupDeadband { get; set; }

        public object Add(object Name)
        {
            FakeGroup group = new FakeGroup();
            Added.Add(group);
            return group;
        }

        public void RemoveAll()
        {
            RemoveAllCalls++;
        }
    }

    class FakeServer
    {
        public int DisconnectCalls;

        public void Disconnect()
        {
            DisconnectCalls++;
        }
    }
}
