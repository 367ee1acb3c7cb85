using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using JsonDiffPatchDotNet;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace Galritec
{
    /// <summary>
    /// Classe de extensão para objetos
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>
        /// Compara um objeto com outro e monta uma lista de diferenças
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oldObject"></param>
        /// <param name="newObject"></param>
        /// <returns></returns>
        public static List<Entities.ObjectDiff> CompareObjects<T>(this T oldObject, T newObject)
        {
            List<Entities.ObjectDiff> diffList = new List<Entities.ObjectDiff>();
            try
            {
                // Pega o id do objeto
                int rowId = int.Parse((newObject.GetPropertyValue("Id") ?? oldObject.GetPropertyValue("Id")).ToString());

                // Cria o objeto que faz a comparação
                JsonDiffPatch jdp = new JsonDiffPatch();

                // Transforma os objetos para json
                JObject left = JObject.Parse(newObject.AsJson());
                JObject right = JObject.Parse(oldObject.AsJson());

                // Faz a comparação dos objetos e retorna um json com as diferenças
                JToken diff = jdp.Diff(left, right);

                if (diff == null) return diffList;

                // Aplica o json das diferenças sobre o objeto
                jdp.Patch(left, diff);

                // Transforma as diferenças em uma lista de propriedades
                List<JProperty> propertiesPatch = JObject.Parse(diff.ToString()).Properties().ToList();

                // Diff runs with the new object on the left and the old on the right, so after the
                // patch "left" holds the old values. Only top-level properties that are still
                // present after the patch are reported.
                List<JProperty> properties = JObject.Parse(left.ToString()).Properties().ToList();

                // Itera sobre os patches
                foreach (var patch in propertiesPatch)
                {
                    if (patch.HasValues)
                    {
                        // A null value on either side, or a value whose type is outside
                        // System.Collections.Generic, is recorded as one column change. Generic
                        // collections fall through to the item-by-item comparison below.
                        if (newObject.GetPropertyValue(patch.Path) == null || oldObject.GetPropertyValue(patch.Path) == null || newObject.GetPropertyValue(patch.Path).GetType().Namespace != "System.Collections.Generic")
                        {
                            // This skips a patched path that has no top-level property of the same
                            // name in the patched JSON.
                            var result = properties.Count(to => to.Path == patch.Path);
                            if (result <= 0) continue;

                            Entities.ObjectDiff difrence = new Entities.ObjectDiff();
                            difrence.TableName = newObject.GetType().Name;
                            difrence.ColumnName = patch.Path;
                            difrence.RowId = rowId;

                            if (patch.Value.First() != null)
                            {
                                // A two-element delta array holds both sides of a changed value.
                                // Because of the left/right order used in Diff, the first element
                                // comes from newObject and the second from oldObject. Any other
                                // shape is stored whole as text.
                                if (patch.Value.Count() == 2)
                                {
                                    difrence.NewValue = patch.Value.First().ToString();
                                }
                                else
                                {
                                    difrence.NewValue = patch.Value.ToString();
                                }
                            }
                            else
                            {
                                difrence.NewValue = null;
                            }

                            // Both branches read Last.ToString(), so OldValue always comes from
                            // the last element of the delta.
                            if (patch.Value.Last != null)
                            {
                                difrence.OldValue = patch.Value.Last.ToString();
                                difrence.Action = Entities.ObjectDiff.CompareActionEnum.Update;
                            }
                            else
                            {
                                difrence.OldValue = patch.Value.Last.ToString();
                                difrence.Action = Entities.ObjectDiff.CompareActionEnum.Insert;
                            }
                            diffList.Add(difrence);

                            continue;
                        }
                    }

                    // The collection branch is reached when the property holds a generic
                    // collection. It is also reached when patch.HasValues is false, and then the
                    // foreach on a null enumerable throws.
                    List<object> newList = new List<object>();
                    List<object> oldList = new List<object>();
                    // A delta key of the form "n" or "_n" is used below as a position into these
                    // copies. For example, "_2" looks up the item at index 2 of oldList or
                    // newList, depending on isOldValue.
                    foreach (object value in newObject.GetPropertyValue(patch.Path) as System.Collections.IEnumerable)
                    {
                        newList.Add(value);
                    }

                    foreach (object value in oldObject.GetPropertyValue(patch.Path) as System.Collections.IEnumerable)
                    {
                        oldList.Add(value);
                    }

                    // Each property of an array delta is an item position, such as "0" or "_0",
                    // paired with that item's delta.
                    List<JProperty> pp = JObject.Parse(patch.Value.ToString()).Properties().ToList();
                    foreach (var name in pp)
                    {
                        if (name.Value != null && name.Value.HasValues)
                        {
                            List<JProperty> value;
                            bool isOldValue = false;
                            try
                            {
                                // A key that starts with "_", or a delta holding one element, is
                                // read from its first element. Otherwise the whole value is parsed
                                // as an object of per-field changes.
                                if (name.Path.ToString().StartsWith("_") || name.First.Count() == 1)
                                {
                                    isOldValue = true;
                                    value = JObject.Parse(name.Value.First.ToString()).Properties().ToList();
                                }
                                else
                                {
                                    isOldValue = false;
                                    value = JObject.Parse(name.Value.ToString()).Properties().ToList();
                                }
                            }
                            catch
                            {
                                // If parsing fails, the other reading is tried. The isOldValue
                                // flag is flipped so that it matches the reading that succeeded.
                                if (isOldValue)
                                {
                                    value = JObject.Parse(name.Value.ToString()).Properties().ToList();
                                    isOldValue = false;
                                }
                                else
                                {
                                    value = JObject.Parse(name.Value.First.ToString()).Properties().ToList();
                                    isOldValue = true;
                                }
                            }
                            foreach (var inner in value)
                            {
                                Entities.ObjectDiff prop = new Entities.ObjectDiff();
                                prop.TableName = patch.Path;
                                prop.ColumnName = inner.Path;
                                // The underscore is stripped to get the index. For example, "_3"
                                // gives 3. A non-numeric key leaves RowId unset.
                                if (int.TryParse(name.Path.Replace("_", ""), out int n))
                                {
                                    // An index read as old without a leading "_" points into
                                    // oldList. Every other index points into newList.
                                    if (isOldValue && !name.Path.StartsWith("_"))
                                    {
                                        prop.RowId = int.Parse(oldList[n].GetPropertyValue("Id").ToString());
                                    }
                                    else
                                    {
                                        prop.RowId = int.Parse(newList[n].GetPropertyValue("Id").ToString());
                                    }
                                }


                                // A scalar inner value with no delta array is reported as an
                                // insert that has no old value.
                                if (!inner.Value.HasValues)
                                {
                                    prop.NewValue = inner.Value.ToString();
                                    prop.OldValue = null;
                                    prop.Action = Entities.ObjectDiff.CompareActionEnum.Insert;
                                }
                                else if (inner.Value.First() != null)
                                {
                                    prop.NewValue = inner.Value.First().ToString();
                                    prop.OldValue = inner.Value.Last.ToString();
                                    prop.Action = Entities.ObjectDiff.CompareActionEnum.Update;
                                }
                                else
                                {
                                    prop.NewValue = null;
                                    prop.OldValue = inner.Value.Last.ToString();
                                    prop.Action = Entities.ObjectDiff.CompareActionEnum.Delete;
                                }
                                diffList.Add(prop);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // "throw ex" resets the stack trace to this frame. The original throw site of
                // parse or reflection errors is lost.
                throw ex;
            }
            return diffList;
        }

        /// <summary>
        /// Converte as propriedades do Objeto ModelBase em um Nameávalue onde msg.Name = Namevalue.Prop e msg.Value = NameValue.Value
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static NameValueCollection AsNameValueCollection(this object source)
        {
            NameValueCollection nvc = new NameValueCollection();

            // Properties marked with SkipPropertyAttribute, including inherited ones, are
            // excluded. Null values are left out instead of being added as empty entries.
            foreach (var prop in source.GetType().GetProperties().Where(pi => pi.GetCustomAttributes(typeof(SkipPropertyAttribute), true).Length == 0).ToList())
            {
                if (prop.GetValue(source, null) != null)
                {
                    nvc.Add(prop.Name, prop.GetValue(source, null).ToString());
                }
            }

            return nvc;
        }

        /// <summary>
        /// Verifica se a propriedade do objeto é nula ou vazia
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this object instance)
        {
            if (instance == null) return true;
            bool ret = false;

            // The switch matches on the lower-cased short type name. Boxed nullables arrive as
            // their underlying type, so the "?" casts only unbox. Any type not listed here counts
            // as not empty.
            switch (instance.GetType().Name.ToLower())
            {
                case "string": ret = String.IsNullOrEmpty((string)instance); break;
                // A single space counts as empty for char, as does default or zero for every
                // numeric type and false for bool.
                case "char": ret = !((Char?)instance).HasValue || (Char)instance == ' '; break;
                case "byte": ret = !((byte?)instance).HasValue || (byte)instance == 0; break;
                case "int16": ret = !((Int16?)instance).HasValue || (Int16)instance == 0; break;
                case "int32": ret = !((Int32?)instance).HasValue || (Int32)instance == 0; break;
                case "int64": ret = !((Int64?)instance).HasValue || (Int64)instance == 0; break;
                case "sbyte": ret = !((sbyte?)instance).HasValue || (sbyte)instance == 0; break;
                case "uint16": ret = !((UInt16?)instance).HasValue || (UInt16)instance == 0; break;
                case "uint32": ret = !((UInt32?)instance).HasValue || (UInt32)instance == 0; break;
                case "uint64": ret = !((UInt64?)instance).HasValue || (UInt64)instance == 0; break;
                case "single": ret = !((Single?)instance).HasValue || (Single)instance == 0; break;
                case "double": ret = !((Double?)instance).HasValue || (Double)instance == 0; break;
                case "decimal": ret = !((Decimal?)instance).HasValue || (Decimal)instance == 0; break;
                case "datetime": ret = !((DateTime?)instance).HasValue || (DateTime)instance == default(DateTime); break;
                case "guid": ret = !((Guid?)instance).HasValue || (Guid)instance == Guid.Empty; break;
                case "bool": ret = !((Boolean?)instance).HasValue || !(Boolean)instance; break;
                case "boolean": ret = !((Boolean?)instance).HasValue || !(Boolean)instance; break;
            }
            return ret;

        }

        /// <summary>
        /// Retorna o valor de um campo do objeto
        /// </summary>
        /// <param name="source"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static Object GetFieldValue(this object source, string fieldName)
        {
            // Only public instance fields are searched, matched by exact, case-sensitive name. A
            // missing field yields null, so this is indistinguishable from a field that holds
            // null.
            if (source.GetType().GetFields().FirstOrDefault(it => it.Name == fieldName) == null) return null;
            return source.GetType().GetFields().FirstOrDefault(it => it.Name == fieldName).GetValue(source);
        }

        /// <summary>
        /// Seta o valor de um campo do objeto
        /// </summary>
        /// <param name="source"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static void SetFieldValue(this object source, string fieldName, object value)
        {
            // A missing field is ignored silently, and the assignment is skipped.
            if (source.GetType().GetFields().FirstOrDefault(it => it.Name == fieldName) == null) return;
            source.GetType().GetFields().FirstOrDefault(it => it.Name == fieldName).SetValue(source, value);
        }

        /// <summary>
        /// Recebe o valor da propriedade de um objeto
        /// </summary>
        /// <param name="source"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static Object GetPropertyValue(this object source, string propertyName)
        {
            // GetProperty throws AmbiguousMatchException when more than one property has the name,
            // for example through a "new" redeclaration. A missing name returns null, and a null
            // source throws.
            if (source.GetType().GetProperty(propertyName) == null) return null;
            return source.GetType().GetProperty(propertyName).GetValue(source, null);
        }

        public static string GetPropertyValueAsString(this object source, string propertyName)
        {
            var value = source.GetPropertyValue(propertyName);
            // A missing property or a null value both give an empty string.
            if (value == null)
                return "";
            else
                return value.ToString();
        }

        /// <summary>
        /// Preenche o valor de uma propriedade de um objeto
        /// </summary>
        /// <param name="source"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetPropertyValue(this object source, string propertyName, object value)
        {
            // A null source or an unknown property name does nothing.
            if (source == null) return;
            PropertyInfo pi = source.GetType().GetRuntimeProperty(propertyName);
            if (pi == null) return;

            // Nullable targets are converted to their underlying type. This lets ChangeType handle
            // an int value that is assigned to an int? property.
            Type type = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
            // This must run before ChangeType. An empty string would otherwise throw when
            // converted to decimal or DateTime.
            value = CheckEmptyValues(value, type);
            // Convert.ChangeType with a null value returns null for reference types. For a
            // value-type target it throws, so null can only be stored in a nullable or reference
            // property. A value that already is of the target type (a SqlString into an object
            // property, say) is set as it is.
            object objValue = type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);

            pi.SetValue(source, objValue, null);
        }


        /// <summary>
        /// Verifica se o valor é null e como pode ser tratado
        /// </summary>
        /// <param name="value"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        private static object CheckEmptyValues(object value, Type Type)
        {
            //Se não contiver nenhum(a) number, datetime or guid ou inteiro e se não for numérico 
            //seta para null para evitar erro na comparação IL que pode ocorrer na propriedade
            //que o valor da string aponta.
            if (Type == typeof(decimal) && string.IsNullOrEmpty(value.ToString()))
            {
                // An empty value assigned to a decimal becomes 0 instead of failing to convert.
                value = 0;
            }
            // value.ToString() in these checks throws when value is null. For other target types
            // an empty string is passed through unchanged.
            if (Type == typeof(DateTime) && string.IsNullOrEmpty(value.ToString()))
            {
                // An empty value assigned to a DateTime becomes null. This only succeeds when the
                // property is DateTime?.
                value = null;
            }

            return value;
        }

        /// <summary>
        /// Gera uma string xml do objeto informado - sem namespace
        /// </summary>
        /// <param name="instance">Objeto de origem</param>
        /// <param name="overrides">XmlAttributeOverrides, caso precise remover alguma propriedade, ou ter uma propriedede diferente para quando for serializado</param>
        /// <param name="xmlNamespace">XmlSerializerNamespaces pode ser informado caso queira forçar o uso de namespace no xml, ex: xsi, soapenv</param>
        /// <returns></returns>
        public static string AsXml(this object instance, XmlAttributeOverrides overrides = null, XmlSerializerNamespaces xmlNamespace = null)
        {
            // Verifica se o instance é nulo e retorna uma string vazia
            if (instance == null) return String.Empty;

            //Constroi a string usando os atributos do objeto para serializar a string em XML
            using (MemoryStream ms = new MemoryStream())
            {
                // The serializer is built from the runtime type, so derived classes serialize with
                // their own members.
                XmlSerializer xs = new XmlSerializer(instance.GetType());

                // With no namespaces supplied, one empty prefix/namespace pair is registered. This
                // suppresses the default xsi/xsd declarations on the root element.
                if (xmlNamespace == null)
                {
                    xmlNamespace = new XmlSerializerNamespaces();
                    xmlNamespace.Add(String.Empty, String.Empty);
                }

                xs.Serialize(ms, instance, xmlNamespace);

                //reposiciona o ponteiro do Stream 
                ms.Position = 0;
                //Popula o conteúdo no array de bytes apenas para poder extrair a string
                byte[] data = new byte[ms.Length];
                // The stream is read back from position 0 and decoded as UTF-8, which matches the
                // serializer's default encoding. The BOM bytes, if written, stay at the start of
                // the string.
                ms.Read(data, 0, (int)ms.Length);

                //transforma o array de byte em uma string
                return System.Text.Encoding.UTF8.GetString(data, 0, (int)ms.Length);
            }

        }

        /// <summary>
        /// Baseado na string de Xml, tenta popular o objeto passado na instância
        /// Assume que a string de XML é compatível com o objeto passado para serialização, caso contrário haverá uma exception
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="instance">Objeto que será populado baseado na string de Xml</param>
        /// <param name="xmlText">String de Xml que contenha as propriedades do objeto passado com parâmetro na instância</param>
        /// <returns></returns>
        public static T FromXml<T>(this T instance, string xmlText)
        {
            // The instance value is never read. It only supplies T, and a new object is returned.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (TextReader textReader = new StringReader(xmlText))
            {
                return (T)xmlSerializer.Deserialize(textReader);
            }
        }

        /// <summary>
        /// Funcao que limita um texto por determinado numero de caracteres para nao extrapolar certos limites na view.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string LimitLength(this string source, int maxLength)
        {
            // Null or empty input is returned as is.
            if (string.IsNullOrEmpty(source)) return source;

            if (source.Length <= maxLength) return source;

            // For example, "abcdef" with maxLength 4 gives "abcd". A negative maxLength makes
            // Substring throw.
            return source.Substring(0, maxLength);
        }

        /// <summary>
        /// Transforma as propriedades de um objeto em json
        /// ignoreNull = true, ignora propriedades nulas
        /// microsoftDateFormat =false - formato de data padrão .net (2012-10-22T14:35:43.009Z)
        /// microsoftDateFormat =true - formato de data padrão json https://msdn.microsoft.com/en-us/library/bb299886.aspx (\/Date(1350916543009)\/)
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static string AsJson(this object instance, bool ignoreNull = false, bool microsoftDateFormat = false)
        {
            // ReferenceLoopHandling.Ignore drops back-references instead of throwing on cyclic
            // graphs. When ignoreNull is set, default values such as 0 and false are dropped as
            // well as nulls.
            JsonSerializerSettings JsonSetting = new JsonSerializerSettings
            {
                DateTimeZoneHandling = DateTimeZoneHandling.Unspecified,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                NullValueHandling = ignoreNull ? NullValueHandling.Ignore : NullValueHandling.Include,
                DefaultValueHandling = ignoreNull ? DefaultValueHandling.Ignore : DefaultValueHandling.Include
            };

            if (microsoftDateFormat)
            {
                JsonSetting.DateFormatHandling = DateFormatHandling.MicrosoftDateFormat;
            }

            return JsonConvert.SerializeObject(instance, Newtonsoft.Json.Formatting.None, JsonSetting);
        }

        /// <summary>
        /// Transforma as propriedades de um objeto em csv
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static string AsCsv(this object instance, char character, bool includeCharacterOnEnd = false)
        {
            string json = "";
            // A "FieldsList" string array, when present, fixes both the columns and their order. A
            // null value in one of those columns throws.
            var fieldsList = instance.GetPropertyValue("FieldsList");
            if (fieldsList != null)
            {
                var cols = (string[])fieldsList;
                foreach (string col in cols)
                {
                    json = json + instance.GetPropertyValue(col).ToString() + character;
                }
            }
            else
            {
                var props = instance.GetType().GetRuntimeProperties();
                foreach (var prop in props)
                {
                    // JsonIgnore properties are left out. Null values still add a separator, so
                    // their column position is kept.
                    var ignore = prop.GetCustomAttributes(true).Where(it => it.GetType() == typeof(JsonIgnoreAttribute));
                    if (ignore == null || ignore.Count() <= 0)
                    {
                        if (instance.GetPropertyValue(prop.Name) == null)
                        {
                            json += character;
                        }
                        else if (instance.GetType() == prop.DeclaringType)
                        {
                            if (!typeof(IList).GetTypeInfo().IsAssignableFrom(prop.PropertyType.GetTypeInfo()) && prop.PropertyType.Namespace.Contains("System"))
                            {
                                json = json + instance.GetPropertyValue(prop.Name).ToString() + character;
                            }
                        }
                    }
                }
            }
            // Every value is followed by the separator, so the last character is removed. An empty
            // result makes Substring(0, -1) throw.
            if (!includeCharacterOnEnd)
            {
                return json.Substring(0, json.Length - 1);
            }

            return json;
        }

        /// <summary>
        /// Retorna o valor ou nulo como Nullable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="valueAsString"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static Nullable<T> GetValueOrNull<T>(this string valueAsString, string format = "") where T : struct
        {
            if (String.IsNullOrEmpty(valueAsString)) return null;
            return (T)Convert.ChangeType(valueAsString, typeof(T));
        }

        /// <summary>
        /// Retorna as propriedades de um objeto
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="items"></param>
        /// <param name="predicate"></param>
        /// <param name="attribute"></param>
        private static void GetPropertyAttribute(object instance, ref List<Tuple<string, string, int>> items, Expression<Func<PropertyInfo, bool>> predicate, Type attribute)
        {
            foreach (var prop in instance.GetType().GetRuntimeProperties().Where(predicate.Compile()).ToList())
            {
                // Only System-namespace, non-list properties produce entries. The entry holds the
                // value, the attribute's ElementName (or empty) and its Order (or 0).
                if (prop.PropertyType.Namespace.Contains("System"))
                {
                    if (!(typeof(IList).GetTypeInfo().IsAssignableFrom(prop.PropertyType.GetTypeInfo())))
                    {
                        var attr = prop.GetCustomAttributes(true).Where(it => it.GetType() == attribute).FirstOrDefault();
                        if (attr != null)
                        {
                            items.Add(new Tuple<String, String, int>(
                                instance.GetPropertyValue(prop.Name).ToString(),
                                attr.GetPropertyValue("ElementName") == null ? String.Empty : attr.GetPropertyValue("ElementName").ToString(),
                                attr.GetPropertyValue("Order") == null ? (int)0 : (int)attr.GetPropertyValue("Order")));
                        }
                    }
                }
                else
                {
                    // The recursion receives the PropertyInfo, not the property's value, so it
                    // walks PropertyInfo's own properties.
                    GetPropertyAttribute(prop, ref items, predicate, attribute);
                }
            }
        }

        /// <summary>
        /// Carrega um json para o objeto atual
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="jsonText"></param>
        public static object FromJson(this object instance, string jsonText)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };
            // The result is a new object of the instance's runtime type. The instance itself is
            // not changed.
            return Convert.ChangeType(JsonConvert.DeserializeObject(jsonText, instance.GetType(), settings), instance.GetType());

        }

        /// <summary>
        /// Recupera o último elemento de um XML de List, apenas para conversão de List para Lista, pois está causando erro em algumas webservice
        /// podia ser uma extensao de string, mas foi feito como objeto para facilitar a testagem e uso
        /// </summary>
        /// <param name="source"></param>
        /// <param name="attributeName"></param>
        /// <param name="nodeName"></param>
        private static IEnumerable<XElement> GetNode(IEnumerable<XElement> source, string attributeName, string nodeName)
        {
            // Percorre cada um dos nodes no source
            foreach (var childNode in source.Elements())
            {

                // se o node que estiver no primeiro loop for igual no atributeName
                // esse é a class List nos atributos do XmlElement e do XmlArray para cada Propriedade
                if (childNode.Name.LocalName == attributeName && childNode.Parent.Name.LocalName == nodeName)
                {
                    yield return childNode;
                }

                // Percorre os filhos do node do segundo loop se houverem e testa se o node "name" é igual ao attributeName 
                // esse é todos os elementos de List no elemento List
                foreach (var grandChild in GetNode(source.Elements(childNode.Name), attributeName, nodeName))
                {
                    yield return grandChild;
                }
            }
        }

        public static bool InList<T>(this T value, List<T> list)
        {
            // This compares through Equals on value, so a null value throws. A null list also
            // throws.
            return list.Count(it => it.Equals(value)) > 0;
        }

        public static bool InList<T>(this T value, params T[] list)
        {
            return value.InList(list.ToList());
        }

        public static T GetCustomAttribute<T>(this MemberInfo element)
            where T : Attribute
        {
            return (T)Attribute.GetCustomAttributes(element, typeof(T)).FirstOrDefault();
        }

        public static object JsonParse(this object instance, string jsonText)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ObjectCreationHandling = ObjectCreationHandling.Replace
            };
            return Convert.ChangeType(JsonConvert.DeserializeObject(jsonText, instance.GetType(), settings), instance.GetType());

        }

        /// <summary>
        /// On this framework the type serves as its own TypeInfo, which keeps the calling code
        /// unchanged.
        /// </summary>
        public static Type GetTypeInfo(this Type type)
        {
            return type;
        }

        public static Type[] GenericTypeArguments(this Type type)
        {
            return type.GetGenericArguments();
        }
        
        /// <summary>
        /// This is a deep copy through a JSON round trip. Only members that Newtonsoft serializes
        /// survive, and reference cycles are cut by the loop handling in AsJson.
        /// </summary>
        public static T Clone<T>(this T source) 
        {
            if (source == null)
            {
                return default(T);
            }
            else
            {
                JsonSerializerSettings settings = new JsonSerializerSettings
                {
                    ObjectCreationHandling = ObjectCreationHandling.Replace
                };
                string strSource = source.AsJson();
                // The result is deserialized as the static type T, so the members of a derived
                // runtime type are lost.
                return JsonConvert.DeserializeObject<T>(strSource, settings);
            }
        }

        /// <summary>
        /// T needs a public parameterless constructor. Collection-typed properties are skipped, and
        /// other references are shared, not copied.
        /// </summary>
        public static T GetShallowCopy<T>(this T instance)
        {
            T copy = Activator.CreateInstance<T>();

            var sourceProps = instance.GetType().GetRuntimeProperties();
            foreach (var prop in sourceProps)
            {
                // The filter works on type name text. Any type whose full name contains "IList" or
                // "Collection" is excluded.
                if (!prop.PropertyType.FullName.Contains("IList") && !prop.PropertyType.FullName.Contains("Collection"))
                {
                    copy.SetPropertyValue(prop.Name, instance.GetPropertyValue(prop.Name));
                }
            }
            return copy;
        }

        public static void LoadFromJson(this object instance, string jsonText)
        {
            if (!string.IsNullOrEmpty(jsonText))
            {

                // A null or empty string leaves the instance unchanged. Otherwise the parsed
                // values are written onto the existing instance, not onto a replacement.
                instance.CopyPropertiesFrom(Convert.ChangeType(JsonConvert.DeserializeObject(jsonText, instance.GetType()), instance.GetType()));
            }
        }

        /// <summary>
        /// Copia as propriedades de um objeto para o objeto atual
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static void CopyProperties<T>(this object instance, T source)
        {
            var sourceProps = instance.GetType().GetRuntimeProperties();
            foreach (var prop in sourceProps)
            {
                // Properties of types whose names contain the framework namespace prefix, or that
                // look like lists or collections, are skipped unless they are enums.
                if ((!prop.PropertyType.FullName.Contains("Galritec") && !prop.PropertyType.FullName.Contains("IList") && !prop.PropertyType.FullName.Contains("Collection")) || (prop.PropertyType.BaseType == typeof(Enum)))
                {
                    // Empty source values are never copied, except for bool, so false can still
                    // overwrite true. A zero or empty string leaves the target's current value in
                    // place.
                    if ((!source.GetPropertyValue(prop.Name).IsNullOrEmpty()) || (prop.PropertyType == typeof(bool)))
                    {
                        instance.SetPropertyValue(prop.Name, source.GetPropertyValue(prop.Name));
                    }
                }
            }
        }

        public static void CopyPropertiesFrom(this object instance, object source, string properties)
        {
            // This takes a comma-separated list of property names. Blank entries are dropped and
            // each name is trimmed before the copy.
            string[] properties_ = properties.Split(new[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string p in properties_)
            {
                instance.SetPropertyValue(p.Trim(), source.GetPropertyValue(p.Trim()));
            }
        }

        public static void CopyPropertiesFrom(this object instance, object source)
        {
            // This populates the existing instance from the source's JSON. Nested collections
            // follow Newtonsoft's default reuse behaviour, so they are merged into, not replaced.
            JsonConvert.PopulateObject(source.AsJson(), instance);
        }

        public static object CopyPropertiesFrom(this object instance, object source, bool copyReferences, List<SkipPropertyOnCopy> skipProperty = null, string parentName = "", object parentId = null, List<string> exceptionList = null)
        {
            if (source == null) return instance;
            // Pega o ID para comparar com a lista de SkipPropertyOnCopy
            var objId = source.GetPropertyValue("Id");
            // A missing or empty Id becomes 0, so every unsaved object shares the key 0 in the
            // visited list.
            var id = objId.IsNullOrEmpty() ? 0 : objId;
            // Entity Framework proxy types are named after their base entity class.
            var name = source.GetType().Namespace.Contains("System.Data.Entity") ? source.GetType().BaseType.Name : source.GetType().Name;
            int key;
            try
            {
                // The first call seeds the visited list with the root, marked IsFirstObject. This
                // later decides which call is allowed to clear the list.
                if (skipProperty == null)
                {
                    // Popula o primeiro objeto de Skip
                    skipProperty = new List<SkipPropertyOnCopy>();
                    skipProperty.Add(new SkipPropertyOnCopy(name, id, true, "", null));
                }
                else
                {
                    if (source.GetPropertyValue("Id") != null)
                    {
                        // An object already visited with this parent is not copied again. This
                        // stops infinite recursion through cyclic navigation properties. The ids
                        // are compared as text, as boxed values; the root has no parent key.
                        if (skipProperty.Count(it => it.Key.ToString() == id.ToString() && it.PropertyName == name && it.ParentKey?.ToString() == parentId.ToString() && it.ParentPropertyName == parentName) == 0)
                        {
                            // Registra o objeto atual na lista de skip
                            skipProperty.Add(new SkipPropertyOnCopy(name, id, false, parentName, parentId));
                        }
                        else return instance;
                    }
                }

                if (instance == null || source == null) return instance;

                ILookup<string, PropertyInfo> propertiesFrom = source.GetType().GetRuntimeProperties().ToLookup(p => p.Name, p => p);

                // The single "|" is a non-short-circuit OR. Writable, same-named properties with
                // no attributes are taken, and so are all non-list, non-interface properties when
                // copyReferences is true.
                foreach (var propertyTo in instance.GetType().GetProperties().Where(it => it.CanWrite && propertiesFrom.Contains(it.Name) && it.CanWrite && it.GetCustomAttributes(true).Count() == 0
                    |
                    copyReferences && !(typeof(IList).GetTypeInfo().IsAssignableFrom(it.PropertyType.GetTypeInfo())) && !(instance.GetType().GetProperty(it.Name).PropertyType.GetTypeInfo().IsInterface)).ToList())
                {
                    if (exceptionList == null || !exceptionList.Contains(propertyTo.Name))
                    {
                        if (source.GetPropertyValue(propertyTo.Name) != null)
                        {
                            //Copy para quando é atributo puro, informado apenas a propriedade
                            if (propertyTo.GetCustomAttributes(true).Count(it => it.GetType() == typeof(JsonIgnoreAttribute)) <= 0)
                            {
                                if (source.GetPropertyValue(propertyTo.Name).GetType().GetCustomAttributes(true).Count(it => it.GetType() == typeof(JsonIgnoreAttribute)) <= 0)
                                {
                                    // Enum targets are filled by parsing the source value's text.
                                    // This also accepts numeric or string sources.
                                    if (propertyTo.PropertyType.GetTypeInfo().IsEnum || Nullable.GetUnderlyingType(propertyTo.PropertyType)?.IsEnum == true)
                                    {
                                        if (source.GetPropertyValue(propertyTo.Name) != null)
                                        {
                                            instance.SetPropertyValue(propertyTo.Name, Enum.Parse(Nullable.GetUnderlyingType(propertyTo.PropertyType) == null ? propertyTo.PropertyType : Nullable.GetUnderlyingType(propertyTo.PropertyType), source.GetPropertyValue(propertyTo.Name).ToString()));
                                        }
                                        continue;
                                    }
                                    if (propertyTo.PropertyType != propertiesFrom[propertyTo.Name].First().PropertyType)
                                    {

                                        Type propertyToType = propertyTo.PropertyType;
                                        Type sourceProperty = Nullable.GetUnderlyingType(source.GetPropertyValue(propertyTo.Name).GetType());
                                        Type instanceProperty = Nullable.GetUnderlyingType(propertyTo.PropertyType);
                                        // The conversion target is the nullable's underlying type
                                        // when there is one. For example, int? becomes int, so
                                        // ChangeType can convert a long source to it.
                                        propertyToType = instanceProperty ?? sourceProperty ?? propertyToType;
                                        if (propertyTo.PropertyType.IsPrimitive ||
                                            propertyTo.PropertyType == typeof(decimal) || propertyTo.PropertyType == typeof(DateTime) || propertyTo.PropertyType == typeof(string) ||
                                            propertyTo.PropertyType == typeof(decimal?) || propertyTo.PropertyType == typeof(DateTime?) || propertyTo.PropertyType == typeof(int) ||
                                            propertyTo.PropertyType == typeof(int?) || propertyTo.PropertyType == typeof(long) || propertyTo.PropertyType == typeof(long?) ||
                                            propertyTo.PropertyType == typeof(Boolean?) || propertyTo.PropertyType == typeof(Byte?) || propertyTo.PropertyType == typeof(Byte) ||
                                            source.GetType().GetProperty(propertyTo.Name).PropertyType.IsEnum)
                                        {
                                            if (source.GetType().GetProperty(propertyTo.Name).PropertyType.IsEnum || instance.GetType().GetProperty(propertyTo.Name).PropertyType == source.GetType().GetProperty(propertyTo.Name).PropertyType ||
                                                instance.GetType().GetProperty(propertyTo.Name).PropertyType.BaseType == source.GetType().GetProperty(propertyTo.Name).PropertyType.BaseType)
                                            {
                                                instance.SetPropertyValue(propertyTo.Name, source.GetPropertyValue(propertyTo.Name) == null ? (object)null : Convert.ChangeType(source.GetPropertyValue(propertyTo.Name), propertyToType));
                                            }
                                            else if (sourceProperty == null && instanceProperty != null)
                                            {
                                                instance.SetPropertyValue(propertyTo.Name, source.GetPropertyValue(propertyTo.Name) == null ? (object)null : Convert.ChangeType(source.GetPropertyValue(propertyTo.Name), propertyToType));
                                            }
                                        }
                                        else if (source.GetPropertyValue(propertyTo.Name) != null)
                                        {
                                            // Descobre a chave primaria do source para comparar a atualizacao
                                            int.TryParse(source.GetPropertyValue("Id").ToString(), out key);
                                            var last = skipProperty.LastOrDefault();
                                            // Atualiza as propriedades de mesmo nome e tipos diferentes, se a propriedade do source for complexa, 
                                            // cria uma nova instância e copia as propriedades recursivamente
                                            if (source.GetPropertyValue(propertyTo.Name) != null && (skipProperty == null ||
                                                skipProperty.Count(it => it.Key.ToString() == key.ToString() && it.PropertyName == propertyTo.Name &&
                                                it.ParentKey.ToString() == last.Key.ToString() && it.ParentPropertyName == last.ParentPropertyName) == 0))
                                            {
                                                // A complex property of a different type gets a
                                                // fresh target instance that is filled recursively.
                                                // The current object is passed as parent, and the
                                                // call needs a parameterless constructor.
                                                object objValue = Activator.CreateInstance(propertyTo.PropertyType);
                                                objValue.CopyPropertiesFrom(source.GetPropertyValue(propertyTo.Name), copyReferences, skipProperty, name, id);
                                                instance.SetPropertyValue(propertyTo.Name, objValue);
                                            }
                                        }

                                    }
                                    else // As propriedades são do mesmo tipo
                                    {
                                        instance.SetPropertyValue(propertyTo.Name, source.GetPropertyValue(propertyTo.Name));
                                    }
                                }
                            }
                        }
                    }
                }//loop fim propriedades

                // copy de propriedades que facilitam fazer a clonagem dos objetos, quando vai colocar 
                // proprieades referenciadas
                foreach (var propertyTo in instance.GetType().GetRuntimeProperties().Where(it => it.CanWrite && propertiesFrom.Contains(it.Name) && (typeof(IList).GetTypeInfo().IsAssignableFrom(it.PropertyType.GetTypeInfo()) || instance.GetType().GetRuntimeProperties().Where(p => p.Name == it.Name).FirstOrDefault() != null && instance.GetType().GetRuntimeProperties().Where(p => p.Name == it.Name).FirstOrDefault().PropertyType.IsInterface)).ToList())
                {
                    if (exceptionList == null || !exceptionList.Contains(propertyTo.Name))
                    {
                        if (propertyTo.GetCustomAttributes(true).Count(it => it.GetType() == typeof(JsonIgnoreAttribute)) <= 0)
                        {
                            // An interface-typed property, for example an ICollection<T>, is
                            // backed by a new List<T>. Other types are created directly.
                            object objInstanceValue = Activator.CreateInstance(propertyTo.PropertyType.GetTypeInfo().IsInterface ? typeof(List<>).MakeGenericType(propertyTo.PropertyType.GenericTypeArguments()[0]) : propertyTo.PropertyType);
                            var sourceArray = source.GetPropertyValue(propertiesFrom[propertyTo.Name].First().Name) as IEnumerable;
                            if (sourceArray != null)
                            {
                                // Verifica se a lista não é vazia
                                List<object> arrayObjs = new List<object>();
                                foreach (var value in sourceArray) arrayObjs.Add(value);

                                if (arrayObjs != null && arrayObjs.Count() > 0)
                                {
                                    // A concrete list is assigned before it is filled. An
                                    // interface-backed list is assigned only after all items have
                                    // been added.
                                    if (propertyTo.CanWrite && !(propertyTo.PropertyType.GetTypeInfo().IsInterface)) instance.SetPropertyValue(propertyTo.Name, objInstanceValue);
                                    for (int i = 0; i < arrayObjs.Count(); i++)
                                    {
                                        object objSourceValue = null;
                                        // Each item, an Entity Framework proxy or not, is checked as
                                        // it is: a primitive or a string is added as its value.
                                        object sourceInstance = arrayObjs[i];

                                        if (sourceInstance.GetType().IsPrimitive || sourceInstance.GetType() == typeof(string))
                                        {
                                            objSourceValue = sourceInstance;
                                        }
                                        else
                                        {
                                            try
                                            {
                                                // Each item must have a parameterless constructor.
                                                // If creation fails, the item is skipped silently.
                                                objSourceValue = Activator.CreateInstance(propertyTo.PropertyType.GetGenericArguments()[0]);
                                            }
                                            catch { }
                                        }

                                        if (objSourceValue != null)
                                        {
                                            if (source.GetPropertyValue("Id") != null)
                                            {
                                                // Verifica se o item já foi copiado
                                                var sourceId = source.GetPropertyValue("Id");
                                                // The skip test compares the parent's Id by
                                                // reference, so boxed value ids rarely match.
                                                if (skipProperty != null && skipProperty.Count(it => it.PropertyName == propertyTo.Name && it.Key == sourceId) > 0) continue;
                                            }
                                            objSourceValue.CopyPropertiesFrom(arrayObjs[i], copyReferences, skipProperty, name, id);
                                            // Neste momento acabou de setar todas as propriedades chave do filho para pegar e bota no pai
                                            MethodInfo addMethod = objInstanceValue.GetType().GetMethods().FirstOrDefault(it => it.Name == "Add");
                                            if (!propertyTo.PropertyType.GetTypeInfo().IsInterface)
                                                addMethod.Invoke(instance.GetPropertyValue(propertyTo.Name), new[] { objSourceValue });
                                            else
                                                addMethod.Invoke(objInstanceValue, new[] { objSourceValue });
                                        }
                                    }
                                    if (propertyTo.CanWrite && propertyTo.PropertyType.GetTypeInfo().IsInterface) instance.SetPropertyValue(propertyTo.Name, objInstanceValue);
                                }
                            }
                        }
                    }
                }//loop fim propriedades

            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" loses the original stack trace.
                throw ex;
            }

            // Ao terminar a cópia do objeto raiz, limpa a lista de skip
            if (skipProperty != null && skipProperty.Count() > 0)
            {
                // Verifica se o objeto atual é o primeiro objeto da lista de skip
                if (skipProperty.Count(it => it.PropertyName == name && it.Key == id && it.IsFirstObject) == 1)
                {
                    skipProperty.Clear();
                    skipProperty = null;
                }
            }
            return instance;
        }
    }
}
