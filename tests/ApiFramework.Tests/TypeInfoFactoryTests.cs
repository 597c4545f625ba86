using System.Collections.Generic;
using System.Linq;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;
using Xunit;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace ApiFramework.Tests
{
    public class TypeInfoFactoryTests
    {
        [Fact]
        public void CanonicalNameResolvesToItsClass()
        {
            // Form "assembly:name", where the name is the [TypeInfo] name, not the class name.
            TypeInfo type = TypeInfoFactory.GetTypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Short2D");

            Assert.Equal(typeof(NVShort2D), type.DotNetType);
            Assert.Equal(TypeCategory.NamedValues, type.TypeCategory);
            // Fields come back in declared order, X then Y.
            Assert.Equal(new[] { "X", "Y" }, type.Fields.Select(f => f.Name.Id));
            Assert.Equal(typeof(short), type.Fields[0].Type.DotNetType);
        }

        [Fact]
        public void ClassWhoseTypeInfoNamesAnotherTypeIsNotAccepted()
        {
            // NVShort2D exists, but its [TypeInfo] name is "...Tuples.Short2D".
            Assert.ThrowsAny<IllegalArgumentException>(() =>
                TypeInfoFactory.GetTypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.NVShort2D"));
        }

        [Fact]
        public void TemplateNameResolvesToTheGenericInterfaceOverItsParameter()
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(
                "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Int2D >");

            // The template resolves to the generic interface, not to a concrete list class.
            Assert.Equal(typeof(IUniformValuesList<NVInt2D>), type.DotNetType);
            Assert.Equal(TemplateType.UniformValuesList, type.Template);
            Assert.Equal(typeof(NVInt2D), type.Parameter.DotNetType);
        }

        [Fact]
        public void EveryTypeOfTheFrameworkResolvesByItsCanonicalName()
        {
            // Building a type resolves its truncation chain and the declared types of its fields.
            var failures = new List<string>();
            foreach (System.Type type in typeof(TypeInfoFactory).Assembly.GetTypes())
            {
                // Skips open generics and classes without exactly one TypeInfo attribute of their
                // own (inherit is false).
                if (type.ContainsGenericParameters || type.GetCustomAttributes(typeof(TypeInfoAttribute), false).Length != 1)
                    continue;
                try
                {
                    TypeInfo byType = TypeInfoFactory.GetTypeInfo(type);
                    // Going from class to name and back must give the very same class.
                    if (TypeInfoFactory.GetTypeInfo(byType.TypeName).DotNetType != type)
                        failures.Add(type.Name + ": name resolves to another class");
                }
                catch (System.Exception e)
                {
                    // Failures are gathered, so one run lists every broken type instead of
                    // stopping at the first.
                    failures.Add(type.Name + ": " + e.Message);
                }
            }
            Assert.Empty(failures);
        }

        [Fact]
        public void ValueTypeCollectionTypeOfANetListIsAValuesList()
        {
            // A .NET IList maps to the ValuesList template.
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>));

            Assert.Equal(TypeCategory.ValueTypeCollection, type.TypeCategory);
            Assert.Equal(TemplateType.ValuesList, type.Template);
            Assert.Equal(TypeCategory.FieldDescription, type.Parameter.TypeCategory);
        }
    }
}
