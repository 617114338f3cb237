/*
 * Holds fixed lowercase string keys for product groups; as const fields, their values compile into
 * each caller.
 */
using UnityEngine;

public class ProductConst
{
    public const string DAILY_OFFER = "daily_offer";
    public const string WEAR_PRODUCT = "wear_product";
    public const string LIMITED_PRODUCT = "limited_product";
    public const string PRODUCTS = "products";
    public const string DIAL_PRODUCT = "dial_product";
    public const string Letter = "letter";
}
