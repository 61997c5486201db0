// The home page in a browser (Debian's chromium) against the running site (./start.sh): the layout,
// the lookup form with its date picker set to today, the script's refusals, and the result pop-up.
import { test } from 'node:test';
import assert from 'node:assert/strict';
import { chromium } from 'playwright-core';

test('home page: layout, date picker, refusals and the result pop-up', async () => {
    const browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run']
    });
    try {
        const page = await browser.newPage();
        const errors = [];
        const alerts = [];
        page.on('pageerror', error => errors.push(error.message));
        page.on('dialog', dialog => { alerts.push(dialog.message()); dialog.dismiss(); });
        await page.goto('http://127.0.0.1:8080/');

        assert.match(await page.textContent('.logo'), /DEMO CLINIC[\s\S]*12 Đường Số 3[\s\S]*0909 000 111/);
        assert.equal(await page.locator('ul.nav li').count(), 3);
        const now = new Date();
        const [day, month, year] = [String(now.getDate()).padStart(2, '0'), String(now.getMonth() + 1).padStart(2, '0'), now.getFullYear()];
        assert.equal(await page.inputValue('#txtTestingDate'), `${day}/${month}/${year}`);
        await page.click('#txtTestingDate');
        assert.ok(await page.isVisible('#ui-datepicker-div'));

        await page.click('#btnViewResult');
        await page.fill('#txtTestingDate', '');
        await page.click('#btnViewResult');
        await page.fill('#txtTestingDate', `${day}/${month}/${year}`);
        await page.fill('#txtTestingCode', '12a');
        await page.click('#btnViewResult');
        await page.fill('#txtTestingCode', '123');
        await page.click('#btnViewResult');
        await page.fill('#txtAge', '85');
        await page.click('#btnViewResult');
        assert.deepEqual(alerts, [
            'Vui lòng nhập mã số xét nghiệm!',
            'Vui lòng chọn ngày xét nghiệm!',
            'Mã xét nghiệm không hợp lệ!',
            'Vui lòng nhập năm sinh!',
            'Năm sinh không hợp lệ!'
        ]);

        await page.fill('#txtAge', '1985');
        const [popup] = await Promise.all([page.waitForEvent('popup'), page.click('#btnViewResult')]);
        assert.equal(popup.url(), `http://127.0.0.1:8080/ket-qua-xet-nghiem/${day}-${month}-${year}/123/1985`);
        assert.deepEqual(errors, []);
    } finally {
        await browser.close();
    }
});
