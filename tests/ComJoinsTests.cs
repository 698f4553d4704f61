/*
 * Checks by reflection that the interop types are joined as COM needs. Each interface must name
 * its coclass, carry its default interface's GUID and be implemented by that coclass. Each coclass
 * method mapped to an interface method must carry the same DispId. The event interface must name
 * its source interface and an event provider that implements it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using WinPREP;
using Xunit;

public class ComJoinsTests
{
    [Fact]
    public void CoclassesInterfacesAndEventsAreJoinedAsTheComRuntimeExpects()
    {
        var coclasses = new[]
        {
            (typeof(Application), typeof(ApplicationClass), typeof(IProxyApplication)),
            (typeof(Documents), typeof(DocumentsClass), typeof(IProxyDocuments)),
            (typeof(Document), typeof(DocumentClass), typeof(IProxyDocument)),
            (typeof(Gripper), typeof(GripperClass), typeof(IProxyGripper)),
            (typeof(ProxyApplication), typeof(ProxyApplicationClass), typeof(_DProxyApplication)),
        };
        foreach (var (face, coclass, defaultFace) in coclasses)
        {
            Assert.Equal(coclass, face.GetCustomAttribute<CoClassAttribute>().CoClass);
            Assert.Equal(defaultFace.GUID, face.GUID);
            Assert.True(face.IsAssignableFrom(coclass), coclass.Name);

            foreach (Type implemented in coclass.GetInterfaces())
            {
                InterfaceMapping map = coclass.GetInterfaceMap(implemented);
                for (int i = 0; i < map.InterfaceMethods.Length; i++)
                {
                    // Null on both sides passes, so a method without DispId fails only when its
                    // counterpart has one.
                    int? expected = map.InterfaceMethods[i].GetCustomAttribute<DispIdAttribute>()?.Value;
                    int? actual = map.TargetMethods[i].GetCustomAttribute<DispIdAttribute>()?.Value;
                    Assert.True(expected == actual, $"{coclass.Name}.{map.TargetMethods[i].Name}: {actual} for {expected}");
                }
            }
        }

        var events = typeof(_DProxyApplicationEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        Assert.Equal(typeof(_DProxyApplicationEvents), events.SourceInterface);
        Assert.Equal("_DProxyApplicationEvents_EventProvider", events.EventProvider.Name);
        Assert.True(typeof(_DProxyApplicationEvents_Event).IsAssignableFrom(events.EventProvider));

        // The attribute holds null-separated type names; only the first is checked, and it must
        // resolve in the same assembly.
        string source = typeof(ProxyApplicationClass).GetCustomAttribute<ComSourceInterfacesAttribute>().Value.Split('\0')[0];
        Assert.Equal(typeof(_DProxyApplicationEvents), typeof(ProxyApplicationClass).Assembly.GetType(source));
    }
}
