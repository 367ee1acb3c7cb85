-- Products of a collection in e-commerce promotion (GalritecEcommercePromoControl) that already carry a
-- promotion discount of their own are exceptions to it from the promotion's start; an exception that no
-- longer holds ends at @Baseline. Rows added or changed get ChangedDate = @Baseline.
CREATE PROCEDURE dbo.GalritecEcommercePromoExceptionUpdate
    @Baseline datetime
AS
BEGIN
    SET NOCOUNT ON

    IF OBJECT_ID('GalritecEcommercePromoControl') IS NULL
        RETURN

    SELECT P.PRODUTO AS ProductCode, MIN(C.StartDate) AS StartDate
      INTO #Exception
      FROM PRODUTOS P
     INNER JOIN GalritecEcommercePromoControl C ON C.CollectionCode = P.COLECAO
     WHERE EXISTS (SELECT 1 FROM PRODUTOS_PRECOS R WHERE R.PRODUTO = P.PRODUTO AND R.PROMOCAO_DESCONTO > 0)
        OR EXISTS (SELECT 1 FROM PRODUTOS_PRECO_COR R WHERE R.PRODUTO = P.PRODUTO AND R.PROMOCAO_DESCONTO > 0)
     GROUP BY P.PRODUTO

    UPDATE X
       SET X.StartDate = E.StartDate,
           X.EndDate = '21001231',
           X.ChangedDate = @Baseline
      FROM GalritecEcommercePromoExceptionControl X
     INNER JOIN #Exception E ON E.ProductCode = X.ProductCode
     WHERE X.StartDate <> E.StartDate OR X.EndDate <> '21001231'

    UPDATE X
       SET X.EndDate = @Baseline,
           X.ChangedDate = @Baseline
      FROM GalritecEcommercePromoExceptionControl X
     WHERE X.EndDate = '21001231'
       AND NOT EXISTS (SELECT 1 FROM #Exception E WHERE E.ProductCode = X.ProductCode)

    INSERT INTO GalritecEcommercePromoExceptionControl (ProductCode, StartDate, EndDate, ChangedDate)
    SELECT E.ProductCode, E.StartDate, '21001231', @Baseline
      FROM #Exception E
     WHERE NOT EXISTS (SELECT 1 FROM GalritecEcommercePromoExceptionControl X WHERE X.ProductCode = E.ProductCode)
END
