// The home page in a browser (Debian's chromium) against the running site (./start.sh): the layout,
// the lookup form with its date picker set to today, the script's refusals, and the result pop-up
// of a patient saved by APIResult.Entity.Example, read in Vietnamese with its heading in view; no
// file the pages ask for is missing.
import { test } from 'node:test';
import assert from 'node:assert/strict';
import { execFileSync } from 'node:child_process';
import { writeFileSync } from 'node:fs';
import { chromium } from 'playwright-core';

test('home page: layout, date picker, refusals and the result pop-up', async () => {
    const browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking', '--disable-component-update', '--disable-sync', '--no-first-run']
    });
    try {
        const code = String(Math.floor(10000000 + Math.random() * 89999999));
        writeFileSync('/tmp/browser-test.pdf', '%PDF-1.4\n%%EOF\n');
        execFileSync('APIResult.Entity.Example/bin/Debug/net10.0/APIResult.Entity.Example', ['/tmp/browser-test.pdf', code, '1985']);
        const page = await browser.newPage();
        const errors = [];
        const alerts = [];
        const missing = [];
        page.context().on('response', response => response.status() === 404 && missing.push(response.url()));
        page.on('pageerror', error => errors.push(error.message));
        page.on('dialog', dialog => { alerts.push(dialog.message()); dialog.dismiss(); });
        await page.goto('http://127.0.0.1:8080/');

        assert.match(await page.textContent('.logo'), /DEMO CLINIC[\s\S]*12 Đường Số 3[\s\S]*0909 000 111/);
        assert.equal(await page.locator('ul.nav li').count(), 3);
        const now = new Date();
        const [day, month, year] = [String(now.getDate()).padStart(2, '0'), String(now.getMonth() + 1).padStart(2, '0'), now.getFullYear()];
        assert.equal(await page.inputValue('#txtTestingDate'), `${day}/${month}/${year}`);
        assert.ok(!(await page.isVisible('#ui-datepicker-div')));
        await page.click('#txtTestingDate');
        assert.ok(await page.isVisible('#ui-datepicker-div'));
        await page.keyboard.press('Escape');

        await page.click('#btnViewResult');
        await page.fill('#txtTestingDate', '');
        await page.keyboard.press('Escape');
        await page.click('#btnViewResult');
        await page.fill('#txtTestingDate', `${day}/${month}/${year}`);
        await page.keyboard.press('Escape');
        await page.fill('#txtTestingCode', '12a');
        await page.click('#btnViewResult');
        await page.fill('#txtTestingCode', code);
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
        assert.equal(popup.url(), `http://127.0.0.1:8080/ket-qua-xet-nghiem/${day}-${month}-${year}/${code}/1985`);
        await popup.waitForLoadState();
        assert.match(await popup.textContent('body'), /PHIẾU KẾT QUẢ XÉT NGHIỆM[\s\S]*Nguyễn Văn Bình/);
        const heading = await popup.getByText('PHIẾU KẾT QUẢ XÉT NGHIỆM').boundingBox();
        assert.ok(heading.y + heading.height <= await popup.evaluate(() => innerHeight), 'heading in the first screen');
        assert.deepEqual(errors, []);
        assert.deepEqual(missing, []);
    } finally {
        await browser.close();
    }
});
