/*
 * Assertions shared by the Validate tests: a result that failed with exactly these messages, and
 * one that passed.
 */
using System.Net;
using Pelrovio.Library.Dtos.Response;

namespace Pelrovio.TaldeRel.Tests;

internal static class Check
{
    public static void Invalid(ResponseDto result, params string[] messages)
    {
        Assert.Equal(HttpStatusCode.BadRequest, result.HttpStatusCode);
        Assert.Equal(messages, result.Messages);
    }

    public static void Valid(ResponseDto result)
    {
        Assert.Equal(HttpStatusCode.OK, result.HttpStatusCode);
        Assert.Empty(result.Messages);
    }
}
