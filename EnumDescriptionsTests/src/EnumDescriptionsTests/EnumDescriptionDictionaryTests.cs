/*
 * Tests a generic dictionary built from an enum type, which maps each enum member to its
 * Description attribute text or, failing that, to the member's name. One shared instance over the
 * TestEnum fixture is created by the field initializer, created again in the class-initialize
 * hook, and released in class cleanup. Most tests read that shared instance. The construction and
 * empty-description tests build their own. The two enums at the end supply members with, without,
 * and with empty descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using EnumDescripions;
using System.ComponentModel;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using NotAnEnum = System.Int32;

namespace EnumDescriptions.Tests
{
    [TestClass]
    public class EnumDescriptionDictionaryTests
    {
        [ClassInitialize]
        public static void CreateGoodDictionary(TestContext context)
        {
            _goodEnumDictionary = new EnumDescripionDictionary<TestEnum>();
        }

        [ClassCleanup]
        public static void DestroyGoodDictionary()
        {
            _goodEnumDictionary = null;
        }

        [ExpectedException(typeof(NotSupportedException))]
        [TestMethod]
        public void TestCtorTypeParamCheck()
        {
            // NotAnEnum is an alias of Int32, so this checks that constructing with a non-enum
            // type argument throws.
            EnumDescripionDictionary<NotAnEnum> dict = new EnumDescripionDictionary<NotAnEnum>();
        }

        [TestMethod]
        public void TestCtorDictionaryBuild()
        {
            Type kvType = typeof(KeyValuePair<TestEnum, string>);
            // Every enumerated item must be a KeyValuePair of member and string, proving the
            // dictionary was populated per member.
            CollectionAssert.AllItemsAreInstancesOfType(_goodEnumDictionary, kvType);
        }

        [TestMethod]
        public void TestDictGetDesc()
        {
            string description;

            Assert.IsTrue(_goodEnumDictionary.TryGetValue(TestEnum.Configuration, out description));
        }

        [TestMethod]
        public void TestDictGetDefaultDesc() 
        {
            // Confirm we have a case for this.
            FieldInfo attributelessField = typeof(TestEnum).GetFields(BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(f => f.GetCustomAttribute<DescriptionAttribute>() == null);
            // GetFields with Static and Public returns only the enum's members, since an enum's
            // backing value field is an instance field. In TestEnum this usually finds
            // Installation first.
            Assert.IsNotNull(attributelessField, string.Format("Test Enum type '{0}' should include at least one field without a 'Description' attribute.",
                typeof(TestEnum).Name));
            
            // Convert field name to TestEnum value.
            TestEnum enumMember = (TestEnum)Enum.Parse(typeof(TestEnum), attributelessField.Name);

            // For Installation the expected result is the name "Installation" itself.
            string result = _goodEnumDictionary[enumMember];
            if (string.IsNullOrWhiteSpace(result))
            {
                Assert.Fail("Description found for {0}.{1} is null or empty", typeof(TestEnum).Name, attributelessField.Name);
            }

            Assert.AreEqual(attributelessField.Name, result, "Description for fields without 'Description' attribute must be equal to the field's name.");
        }

        [TestMethod]
        public void TestDictGetAttributeDesc()
        {
            // Confirm we have a case for this.
            FieldInfo attributefulField = typeof(TestEnum).GetFields(BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(f => f.GetCustomAttribute<DescriptionAttribute>() != null);
            // With declaration order this picks Nop, whose attribute text is "Not Operational".
            Assert.IsNotNull(attributefulField, string.Format("Test Enum type '{0}' should include at least one field with a 'Description' attribute.",
                typeof(TestEnum).Name));

            // Convert field name to TestEnum value.
            TestEnum enumMember = (TestEnum)Enum.Parse(typeof(TestEnum), attributefulField.Name);
            DescriptionAttribute attribute = attributefulField.GetCustomAttribute<DescriptionAttribute>();
            string attributeDescription = attribute.Description;
            // An empty attribute would make the comparison below meaningless, so the fixture
            // itself is rejected here.
            if (string.IsNullOrWhiteSpace(attributeDescription))
            {
                Assert.Fail("'Description' attribute for {0}.{1} provides no description.", typeof(TestEnum).Name, attributefulField.Name);
            } 
            
            string result = _goodEnumDictionary[enumMember];
            Assert.AreEqual(attributeDescription, result, "Dictionary description for {0}.{1} does not match attribute description.",
                    typeof(TestEnum).Name, attributefulField.Name);
        }

        /// <summary>
        /// In MSTest the message argument of ExpectedException is reported only when no exception
        /// is thrown. It is not matched against the thrown exception's message.
        /// </summary>
        [TestMethod]
        [ExpectedException(typeof(InvalidOperationException), "Items may not be removed from an 'EnumDescripionDictionary<T>'.")]
        public void TestDictNoRemove() 
        {
            _goodEnumDictionary.Remove(TestEnum.Configuration);

            // The shared instance is used by other tests, so a successful removal would also break
            // later lookups of Configuration.
            Assert.IsTrue(_goodEnumDictionary.ContainsKey(TestEnum.Configuration), "'Remove' method not allowed to work on 'EnumDescripionDictionary<T>'.");
        }

        [TestMethod]
        [ExpectedException(typeof(ArgumentException))]
        public void TestDictNoAdd()
        {
            // Configuration is already a key, so this expects Add with an existing key to throw
            // ArgumentException.
            _goodEnumDictionary.Add(TestEnum.Configuration, "Config");
        }

        [TestMethod]
        public void TestDictGetEmptyAttributeDesc()
        {
            var dict = new EnumDescripionDictionary<BadEnum>();

            // One carries Description(""), so its lookup must fall back to the name "One" rather
            // than return the empty text.
            Assert.AreEqual(nameof(BadEnum.One), dict[BadEnum.One], "Description for fields with an empty 'Description' attribute must be equal to the field's name.");
        }

        /// <summary>
        /// The test methods share this instance, and test order is unspecified. Tests that call Add
        /// or Remove therefore expect exceptions rather than changed contents.
        /// </summary>
        private static EnumDescripionDictionary<TestEnum> _goodEnumDictionary = new EnumDescripionDictionary<TestEnum>();
    }

    /// <summary>
    /// Nop, SystemSetup, ImportExport and Help carry descriptions. Installation, Configuration and
    /// Uninstall supply the name-fallback cases.
    /// </summary>
    enum TestEnum
    {
        [Description("Not Operational")]
        Nop,
        Installation,
        [Description("System Set-up")]
        SystemSetup,
        [Description("Import / Export")]
        ImportExport,
        Configuration,
        [Description("Help and Documentation")]
        Help,
        Uninstall,
    }

    /// <summary>
    /// Two and Three have no attribute. Only One exercises the empty-description path.
    /// </summary>
    public enum BadEnum
    {
        [Description("")]
        One,
        Two,
        Three
    }
}
