/*
 * Checks two helpers of the web interface library. A request serialized to JSON inside an
 * ApiRequest envelope, together with its assembly-qualified type name, comes back as the same type
 * with its fields and its inherited RequestPermission attributes. CompareStrings treats null and
 * empty as equal but compares case-sensitively.
 */
using System;
using System.Linq;
using Protection.Web.Interface.Classes;
using Protection.Web.Interface.Enums;
using Protection.Web.Interface.Extensions;
using Protection.Web.Interface.Helpers;
using Xunit;

namespace Obsaro.Tests.ProtectionWeb
{
    public class ApiRequestTests
    {
        [Fact]
        public void ARequestTravelsInItsEnvelopeAndComesBackAsItsOwnType()
        {
            Guid oDatabase = Guid.NewGuid();
            PbGetBlobRequest oRequest = new PbGetBlobRequest { BlobId = "b-42", UserId = 7, UserName = "tech", DatabaseId = oDatabase };
            // The envelope carries the type name so the receiver can resolve it with Type.GetType
            // and deserialize the inner JSON into that exact type.
            string sEnvelope = new ApiRequest { RequestTypeName = oRequest.GetType().AssemblyQualifiedName, JsonRequest = oRequest.ToJson() }.ToJson();

            ApiRequest oReceived = JsonHelper.FromJson<ApiRequest>(sEnvelope);
            PbGetBlobRequest oBack = Assert.IsType<PbGetBlobRequest>(JsonHelper.FromJson(oReceived.JsonRequest, Type.GetType(oReceived.RequestTypeName)));

            Assert.Equal("b-42", oBack.BlobId);
            Assert.Equal(7, oBack.UserId);
            Assert.Equal(oDatabase, oBack.DatabaseId);
            // Every request inherits the permission rules of its base, one per security group.
            Assert.Equal(new[] { SecurityGroup.PB_Admin, SecurityGroup.PB_User, SecurityGroup.PB_ReadOnly },
                oBack.GetType().GetCustomAttributes(typeof(RequestPermissionAttribute), true).Cast<RequestPermissionAttribute>().Select(o => o.SecurityGroup).OrderBy(e => e).ToArray());
        }

        /// <summary>
        /// Null against empty is equal in both orders, "Abc" against "abc" differs only by case and
        /// is unequal, and a non-empty string against null is unequal.
        /// </summary>
        [Theory]
        [InlineData(null, "", true)]
        [InlineData("", null, true)]
        [InlineData("Abc", "abc", false)]
        [InlineData("abc", null, false)]
        public void NullAndEmptyCompareEqualAndCaseCounts(string s1, string s2, bool bEqual)
        {
            Assert.Equal(bEqual, MiscHelper.CompareStrings(s1, s2));
        }
    }
}
